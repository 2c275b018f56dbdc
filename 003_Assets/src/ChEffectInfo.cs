// 飘字效果的类型 (FightTextPanel.ShowBeAttack 的来源类型)
public class ChEffectInfo
{
    public static class TEffectType
    {
        public const int cap_hp = 100; // 按上限扣血; value not fixed by the code
    }
}
