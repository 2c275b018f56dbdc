namespace entity
{
    /// <summary>
    /// 创角用到的常量. 原值不在代码里: 取与常量同名的小写串
    /// </summary>
    public static class Defines
    {
        public const string AreaIDMajia = "majia";                  // 马甲包的地区 id (BuilderConfig.area_id)
        public const string TASK_CREATE_SUCC = "task_create_succ";  // 创角成功后的剧情触发器 id
    }
}
