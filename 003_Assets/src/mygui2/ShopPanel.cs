/*
 * Shop window with tab toggles. OnInit picks the money bar mask by whether function 160 is open.
 * When the toggle group initialises, each tab is shown or hidden by its function id, the recharge
 * button by ismallopen and the jifen tab by a time-limited activity, and then the tab named by
 * selectID is selected. OnShow reruns the jifen check each time the panel appears.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
public class ShopPanel : MyPanel2
{
    public const string HONOUR = "honour";
    public const string SCORE = "score";
    public const string MALL = "mall";
    public const string VIP = "vip";
    public const string DRAGON = "dragon";
    public const string ACTIVE = "active";
    public const string JIFEN = "jifen";
    public const string SHIZHUANG = "shizhuang";
    /// <summary>
    /// Id of the tab to select when the toggle group initialises; it is static, so it can be set
    /// before the panel is built.
    /// </summary>
    public static string selectID = "";

    private MoneyBarLogic _moneybar;

    HonorShopLogic m_honourshop;

    MallLogic m_mallLogic;
    ScoreShopLogic m_scoreshop;

    MallLogic m_vipmall;
    MallLogic m_chargeMall;
    DragonShopLogic m_dragonshop;
    ActiveShopLogic m_activeshop;
    JiFenShopLogic m_jifengshop;
    ShiZhuangLogic m_shizhuang;

    protected override void OnInit()
    {
        bool isClose = !PluginMM.func_open.IsFuncOpen(160);
        if(isClose == true)
        {
            _moneybar.MoneyMask = (MoneyMask)(1920);
        }
        else
        {
            _moneybar.MoneyMask = (MoneyMask)(3968);
        }
    }

    /// <summary>
    /// True when at least one of functions 60, 126 or 127 is open; the else-if chain stops at the
    /// first open one.
    /// </summary>
    public static bool ismallopen()
    {
        bool isopen = false;
        bool isDragonOpen = PluginMM.func_open.IsFuncOpen(60);
        bool isGloryOpen = PluginMM.func_open.IsFuncOpen(126);
        bool isVipOpen = PluginMM.func_open.IsFuncOpen(127);
        if (isDragonOpen == true)
        {
            isopen = true;
        }
        else if (isGloryOpen == true)
        {
            isopen = true;
        }
        else if (isVipOpen == true)
        {
            isopen = true;
        }
        else
        {
            isopen = false;
        }
        return isopen;
    }

    protected override void OnInitComp(string id){
        // Only the shop tab group is set up here; any other component returns at once.
        if (id != "toggle_shop_group") return;

        SetFuncOpen("toggle_score_btn",54);

        SetFuncOpen("toggle_mall_btn",91);

        SetActive("btn_recharge", ismallopen());

        SetFuncOpen("toggle_active_btn",226);

        SetFuncOpen("toggle_honour_btn",178);

        SetFuncOpen("toggle_jifen_btn",223);

        // Runs after the jifen SetFuncOpen call, so the activity check decides that tab's
        // visibility last.
        updateMenu();

        Log.LogInfo("selectids==>{0}",selectID);

        (_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(selectID);
    }
    protected override void OnShow(){
        updateMenu();
    }

    void updateMenu()
    {
        OpeActivityItem actItem = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 68);
        bool needShow = false;
        // Level bounds are inclusive but the time window is strict: with a minimum of 30 and a
        // maximum of 50, level 50 passes, while a server time equal to the start second fails.
        if (actItem != null)
        {
            int role_lv = PluginMM.role.model.role.level;
            int ntime = TimeUtils.GetServerTimeSec();
            if (role_lv >= actItem.character_level_min &&
                role_lv <= actItem.character_level_max &&
                ntime > actItem.c__stime_sec &&
                ntime < actItem.c__etime_sec)
            {
                needShow = true;
            }
        }

        if (needShow)
        {
            Log.LogInfo("jifen shop open");
            SetActive("toggle_jifen_btn", true);
        }
        else
        {
            SetActive("toggle_jifen_btn", false);
        }
    }

    protected override void OnClick(string id){
    }


}
