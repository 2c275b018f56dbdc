namespace BuildDefine
{
    // 受击的表现 (技能编辑器导出的配置)
    public enum WoundType
    {
        None = 0,
        main = None, // 只改血量 (攻击者自身的血量变化), 不播受击
        WT_NONE = None,
        Normal,
        Hit,
        Down,
        JIDAO = Down,
        KnockedUp,
        JIFEI = KnockedUp,
        Float,
        KnockBack,
        BackWays,
        Special_KnockBack,
        Special_BackWays,
        kWoundHard,
        BACK,
        FORWARD,
        FALL,
        LBACK,
        LDOWN,
        LSKY,
        RSKY,
        RUP,
    }
}
