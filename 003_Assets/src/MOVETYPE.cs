/// <summary>
/// 服务器通知的移动方式（ObjMoveData.move_type）
/// </summary>
public static class MOVETYPE
{
    public const int MOVETYPE_RUN = 1;        // 跑动（MotionController 的默认移动）
    public const int MOVETYPE_TELEPORT = 2;   // 传送 // value not fixed by the code
    public const int MOVETYPE_JUMP = 3;       // 跳跃 // value not fixed by the code
}
