// 生成的协议描述：消息全名的包前缀
namespace PackGangBattle
{
    public static class PackGangBattleDes
    {
        public const string const_pkg_prefix = "PackGangBattle.";
    }
}
