// 有进度的加载 (下载项, 缓存加载, 本地安装), 大加载界面显示它
public interface IProgress
{
    float GetLoaded();
    float GetTotal();
}
