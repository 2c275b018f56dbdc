// 聊天链接参数名 (the key names are not in the tree: each is named after itself)
public static class Constants
{
    public const string ARG_HONGBAO_UID = "ARG_HONGBAO_UID";
}
