/*
 * Sets up the top-list panel each time it is shown. It sets the money bar to gold and silver and
 * hides the remaining-time area when the server opened before the date 21 days back. It shows or
 * hides the top-1, Mori, Shengyu and money-bar sections based on function-open checks. The Mori
 * and Shengyu sections request their top lists only when they are made visible.
 */
using System;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class ToplistMainPanel : MPanelSelTab
{
	private ToplistLogic _toplist_logic;
	private ToplistTop1Logic _toplist_top1_logic;
	private JuntuanToplistLogic _juntun_logic;
    private MoriTopListLogic _mori_toplist;
    private ShengyuTopListLogic _shengyu_toplist;

	private MoneyBarLogic _moneybar;
	
	public static string TAB_NAME_TOPLIST = "Toplist";
	public static string TAB_NAME_TOP1 = "Top1";
	public static string TAB_NAME_JUNTUAN = "Juntuan";
    public static string TAB_NAME_FENBEI = "Fenbei";

    private FengbeiLogic m_fengbei;

	protected override void OnShow()
	{
		_moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.Silver;

        //只有开服不足21天的情况下才显示剩余时间
        DateTime time = TimeUtils.GetServerTimeAsDateTime_AtSec(TimeUtils.GetServerTimeSec() - 1814400);//21天前
        int date_ts = Convert.ToInt32(time.ToString("yyyyMMdd"));//年月日 20150323
        // yyyyMMdd integers sort in date order. For example, a threshold of 20150323 and an open
        // date of 20150301 hide the countdown, while an equal date keeps it.
        if (PluginMM.server_info.model.server_info_data.serv_open_date < date_ts)
        {
            SetActive("LeftTimeContent", false);
        }

		//點將騎
		if (!PluginMM.func_open.IsFuncOpen(FuncOpen.FO_TOP_LIST))
		{
			SetActive("top1_panel", false);
		}

        //神魔榜前三名奖励展示
        if (PluginMM.func_open.IsFuncOpen(FuncOpen.FO_TOP_LIST_MORI))
        {
		    SetActive("MoriTop3", true);
            // The top list is fetched only when the section is shown.
            PluginMM.mori.model.GetTopList();
        }
        else
        {
            SetActive("MoriTop3", false);
        }

        //生与死排行榜奖励展示
        if (PluginMM.fengbei.model.isOpen() && PluginMM.func_open.IsFuncOpen(FuncOpen.FO_TOP_LIST_SHENGYU))
        {
            SetActive("ShengyuTop3", true);
            PluginMM.sheng_yu.model.GetToplist();
        }
        else
        {
            SetActive("ShengyuTop3", false);
        }

        // The money bar also needs the fengbei data to be marked valid.
        if (PluginMM.fengbei.model.isOpen() && PluginMM.fengbei.model.data_valid_flag && PluginMM.func_open.IsFuncOpen(FuncOpen.FO_BILL_ADD))
        {
            SetActive("moneybar_logic", true);
        }
        else
        {
            SetActive("moneybar_logic", false);
        }

        UpdateUI();
    }

    protected override void OnChange(string id)
    {
    }
	
    protected override void OnHide()
    {
    }

	protected override void OnClick(string id)
	{
	}

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("m_toplist_panel.json");   //榜单面板
    }

    private void UpdateUI()
    {
    }

    protected override void OnInitComp(string id)
	{
		// The money bar's function flag is registered before the base component initialisation
		// runs.
		SetFuncOpen("moneybar_logic", FuncOpen.FO_BILL_ADD);
        
		base.OnInitComp(id);
	}
}
