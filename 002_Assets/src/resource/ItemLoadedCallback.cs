namespace resource
{
    // 下载项完成 (成功或出错) 时的回调
    public delegate void ItemLoadedCallback(DownloadItem item);
}
