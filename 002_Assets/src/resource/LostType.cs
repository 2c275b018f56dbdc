namespace resource
{
    // 文件缺失的原因
    public enum LostType
    {
        None = 0,
        NotLoad,        // 未加载
        PreviewVer,     // 预览版号不匹配
        OutOfPreview = PreviewVer,
        ResVer,         // 策划版号不匹配
    }
}
