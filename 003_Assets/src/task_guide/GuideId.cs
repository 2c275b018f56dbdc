namespace task_guide
{
    /// <summary>
    /// 引导编号, 从 1 开始 (GuideManager.LoadStatus 以 id - 1 取完成状态)
    /// </summary>
    enum GuideId
    {
        None = 0,
        BabelFight,
        BabelReset,
        LinWei_Guide,
        LoverTask_Collect,
        LoverTask_Dig,
        g2v2_init,
        g2v2_see_enemy_unit,
        g2v2_see_enemy_tower,
    }
}
