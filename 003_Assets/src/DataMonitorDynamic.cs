// 场景资源点的配置类型
public class DataMonitorDynamic
{
    public class ResourceConfig
    {
        // 静态 (按住采集) 或动态 (一次采集)
        public enum SoD
        {
            Static,
            Dynamic,
        }
    }
}
