// Lang members the pet baowu-upgrade, sprite-guard, jewel-exchange and equip views name: each is the name itself,
// like the Lang.MainUI piece. In BaowuUpgradeLogic several of them serve as child names or separators
// (LANG_SPECIAL1, LOGIC_SUE_CONTENT_ASTMIN ...) whose text the code does not hold.
public static partial class Lang
{
    public const string BAOWU_UPGRADE_ADDFIV = "BAOWU_UPGRADE_ADDFIV";
    public const string BAOWU_UPGRADE_ADDFOU = "BAOWU_UPGRADE_ADDFOU";
    public const string BAOWU_UPGRADE_ADDONE = "BAOWU_UPGRADE_ADDONE";
    public const string BAOWU_UPGRADE_ADDTRE = "BAOWU_UPGRADE_ADDTRE";
    public const string BAOWU_UPGRADE_ADDTWO = "BAOWU_UPGRADE_ADDTWO";
    public const string BAOWU_UPGRADE_AUTO_SEL = "BAOWU_UPGRADE_AUTO_SEL";
    public const string ExchangeCardConfirm = "ExchangeCardConfirm";
    public const string ExchangeGoldCardConfirm = "ExchangeGoldCardConfirm";
    public const string ExchangeGoldConfirm = "ExchangeGoldConfirm";
    public const string LANG_ATT_FIGHT = "LANG_ATT_FIGHT";
    public const string LANG_SPECIAL1 = "LANG_SPECIAL1";
    public const string LOGIC_BAOWU_FULLLEV_ATTRIBE = "LOGIC_BAOWU_FULLLEV_ATTRIBE";
    public const string LOGIC_BAOWU_UPGRADE_ADD = "LOGIC_BAOWU_UPGRADE_ADD";
    public const string LOGIC_BAOWU_UPGRADE_ADD_EXP_INTRO = "LOGIC_BAOWU_UPGRADE_ADD_EXP_INTRO";
    public const string LOGIC_BAOWU_UPGRADE_AFTEULEVE = "LOGIC_BAOWU_UPGRADE_AFTEULEVE";
    public const string LOGIC_BAOWU_UPGRADE_BEFOULEVE = "LOGIC_BAOWU_UPGRADE_BEFOULEVE";
    public const string LOGIC_BAOWU_UPGRADE_CONTENT = "LOGIC_BAOWU_UPGRADE_CONTENT";
    public const string LOGIC_BAOWU_UPGRADE_EQUIP_ICON = "LOGIC_BAOWU_UPGRADE_EQUIP_ICON";
    public const string LOGIC_BAOWU_UPGRADE_EXPPROGESS = "LOGIC_BAOWU_UPGRADE_EXPPROGESS";
    public const string LOGIC_BAOWU_UPGRADE_EXP_NEXT_BAR = "LOGIC_BAOWU_UPGRADE_EXP_NEXT_BAR";
    public const string LOGIC_BAOWU_UPGRADE_FOODS = "LOGIC_BAOWU_UPGRADE_FOODS";
    public const string LOGIC_BAOWU_UPGRADE_FOODS_PANEL = "LOGIC_BAOWU_UPGRADE_FOODS_PANEL";
    public const string LOGIC_BAOWU_UPGRADE_FOOD_ITEM = "LOGIC_BAOWU_UPGRADE_FOOD_ITEM";
    public const string LOGIC_BAOWU_UPGRADE_FULLLEV = "LOGIC_BAOWU_UPGRADE_FULLLEV";
    public const string LOGIC_BAOWU_UPGRADE_FULLLEV_CONTENT = "LOGIC_BAOWU_UPGRADE_FULLLEV_CONTENT";
    public const string LOGIC_BAOWU_UPGRADE_LEVEL = "LOGIC_BAOWU_UPGRADE_LEVEL";
    public const string LOGIC_BAOWU_UPGRADE_LEVEL_VALUE = "LOGIC_BAOWU_UPGRADE_LEVEL_VALUE";
    public const string LOGIC_BAOWU_UPGRADE_NEEDSIVER = "LOGIC_BAOWU_UPGRADE_NEEDSIVER";
    public const string LOGIC_BAOWU_UPGRADE_NEEDSIVER_INTRO = "LOGIC_BAOWU_UPGRADE_NEEDSIVER_INTRO";
    public const string LOGIC_BAOWU_UPGRADE_NEXT_ATTACK = "LOGIC_BAOWU_UPGRADE_NEXT_ATTACK";
    public const string LOGIC_BAOWU_UPGRADE_NEXT_DEF_MAGIC = "LOGIC_BAOWU_UPGRADE_NEXT_DEF_MAGIC";
    public const string LOGIC_BAOWU_UPGRADE_NEXT_DEF_PHY = "LOGIC_BAOWU_UPGRADE_NEXT_DEF_PHY";
    public const string LOGIC_BAOWU_UPGRADE_NO_FOOD_TIP = "LOGIC_BAOWU_UPGRADE_NO_FOOD_TIP";
    public const string LOGIC_BAOWU_UPGRADE_SILVER_TIP = "LOGIC_BAOWU_UPGRADE_SILVER_TIP";
    public const string LOGIC_BAOWU_UPGRADE_TAKE_ON = "LOGIC_BAOWU_UPGRADE_TAKE_ON";
    public const string LOGIC_BAOWU_UPGRADE_TIP = "LOGIC_BAOWU_UPGRADE_TIP";
    public const string LOGIC_BAOWU_UPGRADE_TITLE = "LOGIC_BAOWU_UPGRADE_TITLE";
    public const string LOGIC_BAOWU_UPGRADE_TITLE_QUALITY = "LOGIC_BAOWU_UPGRADE_TITLE_QUALITY";
    public const string LOGIC_BAOWU_UPGRADE_UPGRAD = "LOGIC_BAOWU_UPGRADE_UPGRAD";
    public const string LOGIC_PET_BAOWU_INFO = "LOGIC_PET_BAOWU_INFO";
    public const string LOGIC_PET_SUBMAIN_PANEL = "LOGIC_PET_SUBMAIN_PANEL";
    public const string LOGIC_SUE_CONTENT_ASTMIN = "LOGIC_SUE_CONTENT_ASTMIN";
    public const string NoExchangeJewel = "NoExchangeJewel";
    public const string SY_JCJT_MY_TAB_BTNTAB = "SY_JCJT_MY_TAB_BTNTAB";
    public const string common_add_value = "common_add_value";
    public const string cost_slilver_not_enough = "cost_slilver_not_enough";
    public const string sp_spiritAtk = "sp_spiritAtk";
    public const string sp_spiritBroken = "sp_spiritBroken";
    public const string sp_spiritLuck = "sp_spiritLuck";
    public const string sp_spiritResist = "sp_spiritResist";
    public const string sp_spiritZhufu = "sp_spiritZhufu";
    public const string sp_sprint_attr_desc = "sp_sprint_attr_desc";
    public const string sps_ayepian_zhufu = "sps_ayepian_zhufu";
    public const string sps_guangming_zhufu = "sps_guangming_zhufu";
    public const string sps_please_sel_a_sprite = "sps_please_sel_a_sprite";
    public const string sps_price_num = "sps_price_num";
    public const string sps_sprite_add_effect = "sps_sprite_add_effect";
    public const string sps_wether_remove_attr = "sps_wether_remove_attr";
}
