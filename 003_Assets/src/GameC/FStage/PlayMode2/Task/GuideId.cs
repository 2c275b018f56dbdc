namespace task_guide
{
    // 新手引导的编号; GuideManager 也按 "前缀+序号" 的名字解析它
    public enum GuideId
    {
        None,
        BabelFight,
        BabelReset,
        LinWei_Guide,
        LoverTask_Collect,
        LoverTask_Dig,
        g2v2_init,
        g2v2_see_enemy_tower,
        g2v2_see_enemy_unit,
    }
}
