namespace obj
{
    /// <summary>
    /// 对象的动作类型; 名字即动作文件名, 层级与播放方式见 ObjAnimUtils
    /// </summary>
    public enum ObjAnimType
    {
        Idle,
        NWIdle,
        Wound,
        Combatidle,
        HouFan,
        qishen_1,
        qishen_2,
        Walk,
        Run,
        Sit,
        collection,
        yindao,
        Custom,
        Skill,
        Jump,
        Fly,
        Swim,
        Dodge,
        BePush,
        Xuli,
        Attack,
        XunFengZhan,
        Stun,
        Freeze,
        Dance,
        Fukong,
        JiDao,
        WoundInSky,
        HitFlyInSky,
        Revive,
        fangdao,
        Die,
        Greeting,
    }
}
