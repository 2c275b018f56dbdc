using System.Collections.Generic;

// 各场景资源点的配置, 按 (场景id, 资源id)
public class ResourceConfigs
{
    public Dictionary<int, Dictionary<ulong, ObjBehaviour.ResourcesSD> > configs = new Dictionary<int, Dictionary<ulong, ObjBehaviour.ResourcesSD> >();

    public ObjBehaviour.ResourcesSD Get(int scene_id, ulong resource_id)
    {
        Dictionary<ulong, ObjBehaviour.ResourcesSD> scene_configs;
        ObjBehaviour.ResourcesSD config;
        if (configs.TryGetValue(scene_id, out scene_configs) && scene_configs.TryGetValue(resource_id, out config))
            return config;
        return null;
    }
}
