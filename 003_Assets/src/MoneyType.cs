using entity;

    internal enum MoneyType
    {
        /// <summary>
        /// 金币
        /// </summary>
        Gold = 0,
        /// <summary>
        /// 银币
        /// </summary>
        Silver,
        /// <summary>
        /// 战力
        /// </summary>
        ZhanLi,
        /// <summary>
        /// 体力
        /// </summary>
        Enery,
        /// <summary>
        /// 耐力
        /// </summary>
        Naili,
        /// <summary>
        /// 兽魂
        /// </summary>
        ShouHun,
        /// <summary>
        /// 军功
        /// </summary>
        JunGong,
        /// <summary>
        /// 充值
        /// </summary>
        Charge,
        /// <summary>
        /// 荣誉
        /// </summary>
        Honor,

        /// <summary>
        /// 积分
        /// </summary>
        Score,

        /// <summary>
        /// 绑定金币
        /// </summary>
        BindGold,
        /// <summary>
        /// beauty competition LongJing
        /// </summary>
        /// <returns>龙晶/// 选美比赛使用的货币</returns>
        LongJing,
        /// <summary>
        /// Activity Star
        /// </summary>
        XingDongLi,

        COUNT
    }
