/// <summary>
/// 机器人战斗用到的技能效果键
/// </summary>
public static class RobotControl
{
    // SkillDetail.extra_target_effect 中的键
    public static class SkillEffectType
    {
        public const string DefenceMagicPerc = "defence_magic_perc"; // 魔法防御百分比
    }
}
