// The texts the appearance data logs: their text is not in the tree, so each one is the fixed placeholder.
public static class AvatarStringDefine
{
    public const string USE_SERVER_DATA = "<hidden>";
}
