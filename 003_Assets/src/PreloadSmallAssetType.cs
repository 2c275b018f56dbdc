// Kinds of the small assets the scenes preload (the folder of the asset's address).
enum PreloadSmallAssetType
{
    Prefab,
}
