// 对象玩法的配置
public class ObjConfigs
{
    ResourceConfigs _resource_configs = new ResourceConfigs();

    public ResourceConfigs GetResourceConfigs()
    {
        return _resource_configs;
    }
}
