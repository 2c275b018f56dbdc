// 生成的协议描述：消息全名的包前缀
namespace PackGang
{
    public static class PackGlobalDes
    {
        public const string const_pkg_prefix = "PackGang.";
    }
}
