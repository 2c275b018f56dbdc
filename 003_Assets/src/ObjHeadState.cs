/// <summary>
/// 头顶状态
/// </summary>
public enum ObjHeadState
{
    None= 0,
    Key = 1,
    Follow1 = 2,
    Follow2 = 3,
    Sleep=4,
    
}
