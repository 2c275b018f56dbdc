// 英雄玩法用到的编号与路径
public partial class HerosControl
{
    // VFWatcher 的统计位置
    enum V_INDEX
    {
        英雄界面 = 1001,       // value not fixed by the code
    }

    // 主界面特效
    enum UI2DEffectID
    {
        YOU_XIN = 1002,        // value not fixed by the code
    }

    // 玩法树菜单里英雄战的节点路径 (named after itself)
    static class WUFABU
    {
        public const string TREE_PLAT_MENU_HEROS_WAR_PATH = "TREE_PLAT_MENU_HEROS_WAR_PATH/";
    }
}
