// NPC 商店: 当前打开的商店信息, 没有打开时为 null
static class BBPluginLogic
{
    public static object CurrentNpcShopInfo;
}
