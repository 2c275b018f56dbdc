// 配置数据的入口: 技能和魔法
public static class PluginEntity
{
    public static EntityConfig entity = new EntityConfig();
}
