// Addresses of the preloaded assets: kind/name (what the scene watcher records for a hit).
static class AssetCollectLib
{
    public static string GetAssetAddr(PreloadSmallAssetType type, string name)
    {
        return type + "/" + name;
    }
}
