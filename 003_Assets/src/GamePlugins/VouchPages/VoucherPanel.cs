/*
 * A tabbed recharge panel whose menu tabs are shown or hidden from feature-unlock checks and from
 * server and region flags. OnInit looks up child widgets and subscribes to three model events, and
 * OnTerm removes the same three. OnShow loads the month-card page, requests voucher info, hides
 * the other and third charge tabs until the config event turns them on, and refreshes the double
 * icon. The static selectID picks the tab that OnInitComp selects, and the static AddLeftFlags
 * toggles a red dot on a single tab.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class VoucherPanel : MyPanel2
{
    public const string CHARGE = "menu_charge";
    public const string VIP = "menu_vip";
    public const string GIFT = "menu_gift";
    public const string MONTH_CARD = "menu_month_card";
    public const string FUND = "menu_fund";
    public const string MAGIC_PEA = "menu_magic_pea";
    public const string SHIZHUANG_MONTH = "menu_shizhuang";
    public const string FIGHT_PASS = "menu_fightpass";
    public const string CHARGE_FANLI = "menu_fanli";
    public const string CHARGE_RECOMNEND = "menu_recommend";

    /// <summary>
    /// Tab id selected at the end of OnInitComp; it is static, so it keeps its value across panel
    /// instances and can be set before the panel opens.
    /// </summary>
    public static string selectID = "menu_recommend";

    private ChargeLogic m_charge;
    private ChargeLogic m_reconmmend;
    private VipLogic m_vip;
    private GiftLogic m_gift;
    private MoneyBarLogic m_moneybar;
    private OpeActCardLogic m_month_card;
    private OpeActFundLogic m_fund;
    private OpeActMagicPeaLogic m_magic_pea;
    private ThThirdLogic m_thThird;
    private OtherChLogic m_othercharge;
    private shizhuangMonthLogic m_shizhaung;
    private GameObject m_doubleGo;
    private FightPassLogic m_fightpass;
    private FanliLogic m_fanli;

    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInitComp(string id)
    {
        // Tab setup runs only for VouchModel.Close_ID; any other id returns with visibility
        // unchanged.
        if (id != VouchModel.Close_ID)
        {
            return;
        }
        SetFuncOpen(CHARGE_RECOMNEND, 86);
        SetFuncOpen(FIGHT_PASS, 224);
        SetFuncOpen(MONTH_CARD, 286);
        SetActive(LifelongCardModel.HighPriceCardBtn, true);
        Log.LogInfo("LEVEL SHIZHUANG is {0}, IsFuncOpen {1}", PluginMM.func_open.GetLevelLimit(286), PluginMM.func_open.IsFuncOpen(286));
        SetActive(FUND, PluginMM.ope_act_comm.IsOpenFundTab());
        SetActive(MAGIC_PEA, PluginMM.reward_special.IsOpenMagicPea());
        SetFuncOpen(GIFT, 309);
        (_cur_sender as ToggleGroup).SelectItemById(selectID);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RewardUpdateEvent()
    {
        // This handler only hides the magic pea tab when it is no longer open; it never shows it
        // again, which is left to OnInitComp.
        if (PluginMM.reward_special.IsOpenMagicPea())
        {
            return;
        }
        GameObject magic = FindChild(MAGIC_PEA, false, false);
        if (magic != null)
        {
            SetActive(MAGIC_PEA, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnOtherChargeConfigUpdate()
    {
        // Config updates that arrive while the panel is hidden are ignored; OnShow hides both
        // charge tabs again when the panel reopens.
        if (!Visible)
        {
            return;
        }
        Log.LogInfo("OnOtherChargeConfigUpdate vercode {0}", BuilderConfig.vercode);
        // These three region flags drive the third charge tab; Europe drives the other charge tab;
        // any other region leaves both hidden as OnShow set them.
        if (BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn)
        {
            SetActive("menu_third_charge", PluginMM.voucher.model.other_charge_on);
            return;
        }
        if (!BaseApp.IsEurope)
        {
            return;
        }
        // Builds whose vercode is at or below this value keep the other charge tab hidden whatever
        // the server flag says.
        if (BuilderConfig.vercode <= 1461904298)
        {
            Log.LogInfo("OnOtherChargeConfigUpdate old version");
            SetActive("menu_other_charge", false);
        }
        else
        {
            Log.LogInfo("OnOtherChargeConfigUpdate {0}", PluginMM.voucher.model.other_charge_on);
            SetActive("menu_other_charge", PluginMM.voucher.model.other_charge_on);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateTwDouble()
    {
        if (!Visible)
        {
            return;
        }
        Log.LogInfo("print updateTwDouble");
        // The double icon can only appear in IsLyTw3th builds, where it follows tw_3th_double.
        if (!BaseApp.IsLyTw3th)
        {
            m_doubleGo.SetActive(false);
        }
        else
        {
            Log.LogInfo("updateTwDouble IsLyTw3th");
            m_doubleGo.SetActive(PluginMM.voucher.model.tw_3th_double);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        // lang_id is compared as a string, so only the exact text "4" swaps the recommend label.
        if (BuilderConfig.lang_id == "4")
        {
            FindChild("txt_recom", false, true).SetText("D_HOT");
        }
        // MoneyMask is a flag set, so OR-ing the three values shows all three currencies in the
        // money bar.
        m_moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.Gem | MoneyMask.BindGem;
        m_doubleGo = FindChild("t_title_pic/icon_double", false, true);
        // Each subscription here is removed in OnTerm; any new one needs a matching removal there,
        // or the model keeps calling a terminated panel.
        PluginMM.voucher.model.OnOtherChargeConfig += OnOtherChargeConfigUpdate;
        PluginMM.voucher.model.OnTwThirdDouble += updateTwDouble;
        PluginMM.reward_special.model.RewardUpdateEvent += RewardUpdateEvent;
    }

    protected override void OnTerm()
    {
        PluginMM.voucher.model.OnOtherChargeConfig -= OnOtherChargeConfigUpdate;
        PluginMM.voucher.model.OnTwThirdDouble -= updateTwDouble;
        PluginMM.reward_special.model.RewardUpdateEvent -= RewardUpdateEvent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // When the lifelong card is off, the page path becomes "UI/VouchPages/MonthCard_lite"
        // instead of "UI/VouchPages/MonthCard".
        string act = "";
        if (!PluginMM.server_info.model.server_info_data.is_lifelong_card_open)
        {
            act = "_lite";
        }
        m_month_card = AddChild<OpeActCardLogic>(MONTH_CARD, "UI/VouchPages/MonthCard" + act, null);
        // Hidden here and then re-evaluated by the updateTwDouble call at the end of OnShow.
        m_doubleGo.SetActive(false);
        PluginMM.voucher.model.SendGetInfo();
        // Both extra charge tabs start hidden on each show and only reappear through
        // OnOtherChargeConfigUpdate.
        SetActive("menu_other_charge", false);
        SetActive("menu_third_charge", false);
        PluginMM.reward_special.ReqGetMonthLifelongFundRewards();
        PluginMM.vip.CheckRedDot();
        updateTwDouble();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ModifyFlags(System.Collections.Generic.List<FlagInfo> list)
    {
        // A single red dot on the panel entry while list has any item; a null or empty list
        // removes it.
        var key = "voucher_panel_flag_tips";
        if (list != null && list.Count > 0)
        {
            UILogic.AddFlag(key, FlagType.RedDot, null, false, -17f, -17f);
        }
        else
        {
            UILogic.RemoveFlag(key);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddLeftFlags(string btn_id, bool add)
    {
        // The key holds the tab id, so "menu_vip" gives "voucher_flag_menu_vip" and each tab has
        // its own dot, which removal finds by the same key.
        string flag_key = "voucher_flag_" + btn_id;
        if (add)
        {
            UILogic.AddFlag(flag_key, FlagType.RedDot, null, false, -14f, -19f);
        }
        else
        {
            UILogic.RemoveFlag(flag_key);
        }
    }
}
