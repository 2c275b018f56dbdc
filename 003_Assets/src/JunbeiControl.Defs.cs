// 军备竞赛用到的编号
partial class JunbeiControl
{
    static class SceneBehaviorType
    {
        public const int XINSHOU_JUNBEI = 1051;   // 新手军备竞赛场景 value not fixed by the code
    }

    static class ObjTitleType
    {
        public const int None = 0;                // 无称号
    }
}
