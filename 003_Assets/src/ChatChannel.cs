// 聊天频道的文本号 (lang keys: the tree does not hold them, each is named after itself)
public static class ChatChannel
{
    public const string Notice = "Notice";
}
