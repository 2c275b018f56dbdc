namespace BuildDefine
{
    /// <summary>
    /// SkillDetail.extra_self_effect 中的键
    /// </summary>
    public static class SkillExtraKeys
    {
        public const string XIXUE = "xixue"; // 吸血比例
    }
}
