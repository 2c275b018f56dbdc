namespace resource
{
    // 下载项的状态
    public enum ResLoadState
    {
        None = 0,       // 未开始
        Downloading,    // 下载/加载中
        Loaded,         // 完成
        Error,          // 出错
    }
}
