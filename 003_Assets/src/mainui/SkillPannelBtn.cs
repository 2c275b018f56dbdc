namespace mainui
{
    // 技能面板上按钮的名字（名字即值）
    static class SkillPannelBtn
    {
        public const string enum_enemy_next = "enum_enemy_next"; // 切换下一个目标
    }
}
