using System.Collections.Generic;

namespace resource
{
    // 取得下载项需要预先加载的资源
    public delegate void GetPreloadInfos(DownloadItem item, List<PreloadInfo> infos);
}
