// 对象的部件名和动作名
public static class ObjDefine
{
    public const string PART_BODY = "body";
    public const string ANIM_STOP = "ANIM_STOP";
    public const string ANIM_SKILL = "ANIM_SKILL";
}
