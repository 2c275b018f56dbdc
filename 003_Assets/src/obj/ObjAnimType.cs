namespace obj
{
    /// <summary>
    /// 物件的动作类型（层次见 ObjAnimUtils）
    /// </summary>
    public enum ObjAnimType
    {
        Idle,
        NWIdle,
        Combatidle,
        Wound,
        HouFan,
        qishen_1,
        qishen_2,
        Walk,
        Run,
        Sit,
        collection,     // 采集
        Greeting,
        Custom,
        yindao,         // 引导
        Skill,
        Fly,
        Swim,
        Jump,
        Dodge,
        BePush,
        Xuli,           // 蓄力
        Attack,
        XunFengZhan,    // 旋风斩
        Stun,
        Freeze,
        Dance,
        Fukong,         // 浮空
        JiDao,          // 击倒
        WoundInSky,
        HitFlyInSky,
        Revive,
        fangdao,        // 放倒
        Die,
    }
}
