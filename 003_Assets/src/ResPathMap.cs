// Resource names LimitTaskPanel loads: each is the name itself.
public static class ResPathMap
{
    public const string prefab_320 = "prefab_320";
}
