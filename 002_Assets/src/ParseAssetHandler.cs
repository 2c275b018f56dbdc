// 解析一个下载的 assetbundle (在主线程中调用)
public delegate void ParseAssetHandler(resource.DownloadItem item);
