/*
 * Sets up a trade main window with selectable tabs. OnInit configures four mall logic objects:
 * three get sort 1 and the current role's profession list, and one gets sort 2 with an empty
 * profession list. OnShow sets which currencies the money bar shows. OnInitComp hides the DJ tab
 * and, on the first Mask init with no tab selected, picks a starting tab from the role's
 * profession.
 */
using UnityEngine;
using mygui2;

internal class TradeMainPanel : MPanelSelTab
{
    /// <summary>
    /// The new keyword hides base-class fields with the same name; code that reads them through the
    /// base type still gets the base values.
    /// </summary>
    public static new string TAB_NAME_OTHER_PROF = "TZB";
    public static new string TAB_NAME_DAOJU = "DJ";
    public static new string TAB_NAME_MY_PACKAGE = "MY";
    public static string TAB_NAME_SR_PROF = "SR";   // value not fixed by the code
    public static string TAB_NAME_JS_PROF = "JS";   // value not fixed by the code

    TradeMallLogic _tm_zhbei_xuezu_logic;
    TradeMallLogic _tm_zhuanbei_zhshi_logic;
    TradeMallLogic _tm_zhbei_zhanshi_logic;
    TradeMallLogic _tm_daoju_logic;
    TradePackageLogic _my_package_logic;

    MoneyBarLogic _moneybar;
    protected override void OnInit()
    {
        // 各页的物品大类 (1 装备, 2 道具) 和职业: value not fixed by the code
        System.Collections.Generic.List<int> role_profs = new System.Collections.Generic.List<int> { PluginMM.role.model.role.prof };
        _tm_zhbei_xuezu_logic.equip_base_sort_id = 1;
        _tm_zhbei_xuezu_logic.profs = role_profs;
        _tm_zhuanbei_zhshi_logic.equip_base_sort_id = 1;
        _tm_zhuanbei_zhshi_logic.profs = role_profs;
        _tm_zhbei_zhanshi_logic.equip_base_sort_id = 1;
        _tm_zhbei_zhanshi_logic.profs = role_profs;
        _tm_daoju_logic.equip_base_sort_id = 2;
        _tm_daoju_logic.profs = new System.Collections.Generic.List<int>();
    }
    protected override void OnShow()
    {
        // The four flags are combined, so the bar shows all four currencies; this is set again on
        // every show.
        _moneybar.MoneyMask = MoneyMask.BD_YINLIANG | MoneyMask.Silver | MoneyMask.YLZB | MoneyMask.YLZB_BD;
        UpdateUI();
    }

    #region 通用
    protected override void OnChange(string id)
    {
    }
    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
    }

    protected override void OnInitComp(string id)
    {
        // Read before the base call, so the check below sees the selection as it was before
        // base.OnInitComp ran.
        string last_tab_name = sel_tab_name;
        base.OnInitComp(id);
        // Runs on every OnInitComp call, whatever the id.
        base.SetActive(TAB_NAME_DAOJU, false);
        if (id == "Mask")
        {
            bool sel_flag = !string.IsNullOrEmpty(last_tab_name) ? true : false;
            if (sel_flag)
            {
                return;
            }
            string show_tab_name;
            // Profession 3 opens SR, 2 opens JS, and any other value, such as 1, opens TZB.
            if (PluginMM.role.model.role.prof == 2 || PluginMM.role.model.role.prof == 3)
            {
                show_tab_name = PluginMM.role.model.role.prof == 3 ? TAB_NAME_SR_PROF : TAB_NAME_JS_PROF;
            }
            else
            {
                show_tab_name = TAB_NAME_OTHER_PROF;
            }
            (_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(show_tab_name);
        }
    }
    #endregion

    void UpdateUI()
    {

    }
}
