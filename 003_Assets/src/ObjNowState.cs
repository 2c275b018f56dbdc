// 对象的状态 (ObjData.now_state): 活着站着为 0 (见 DataAlive)
public enum ObjNowState : byte
{
    standing = 0,
}
