// 角色公开的信息
public class ObjPublicInfo
{
    public ulong chid; // 角色id
}
