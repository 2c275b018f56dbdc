/*
 * Drives a prayer panel for a goddess activity. OnInit finds the child widgets, creates a 3D model
 * room and a background scene room, reads a unit price and subscribes updateview to the model's
 * OnGoldInfoUpdate event. OnShow asks the server for the top list and info, then redraws at once
 * from what the model already holds. updateview looks up the activity item, then refreshes the
 * goddess box, the bottom box and the reward box. updateGodInfo sets two flags recording whether
 * one or ten prayers lack tickets, and OnClick reads them to choose between the shop tip and
 * sending the prayer.
 */
using System.Text;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RedGoddessLogic : mygui2.UILogic
{
	public OpeActivityMenu cur_opeinfo = OpeActivityMenu.Egg;
	/// <summary>
	/// Looked up again on every updateview. While it is null the buttons keep their last state, and
	/// the bottom box and reward box are hidden.
	/// </summary>
	private entity.OpeActivityItem m_opeactinfo = null;
	private GuiAppearRoom m_godroom = null;
	private GuiSceneRoom m_uiRoom = null;
	private GameObject m_bgGo = null;
	private GameObject m_godinfoboxGo = null;
	private GameObject m_reward_boxGo = null;
	private GameObject m_bottombgGo = null;
	private GameObject m_onebtnGo = null;
	private GameObject m_tenbtnGo = null;
	/// <summary>
	/// Price of one prayer, read once in OnInit. It is multiplied by the ticket shortfall to price
	/// a ten-prayer.
	/// </summary>
	private int m_onetime_money = 0;
	/// <summary>
	/// Written by updateGodInfo and read by OnClick. Both flags are reset at the start of each
	/// update, so an early return leaves them false.
	/// </summary>
	private bool onetime_needmoney = false;
	private bool tenttime_needmoney = false;
	/// <summary>
	/// The same list is passed to updateRewardBtn and to the reward panel opened from OnClick.
	/// </summary>
	private List<entity.EquipItem> m_rewardlist = new List<entity.EquipItem>();
	
	protected override void OnInit()
	{   
		m_bgGo           = FindChild("bg", false, true);
		m_bottombgGo     = m_bgGo.FindChild("bottombg", false, true);
		m_reward_boxGo   = m_bgGo.FindChild("reward_rank_box", false, true);
		m_godinfoboxGo   = m_bgGo.FindChild("god_info_box", false, true);
		m_onebtnGo       = m_godinfoboxGo.FindChild("once_button", false, true);
		m_tenbtnGo       = m_godinfoboxGo.FindChild("ten_button", false, true);
		
		m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("GameGodRoom");
		m_godroom.SetImage(m_bgGo.FindChild<RawImage>("appear_room", false, true));
		m_godroom.SetTouchArea(m_bgGo.FindChild("appear_touch_area", false, true));
		m_godroom.SetCameraAdjust(0.43f, 2.98f, 7.25f);
		m_godroom.ViewType = AppearViewType.All;
		m_godroom.RotateY = 0f;
		
		m_uiRoom = CustomRoom.CreateRoom<GuiSceneRoom>("shared_UIRoom");
		m_uiRoom.SetImage(m_bgGo.GetComponent<RawImage>());
		string strScene = resource.PrefabBundle.GetResName("scene_p3006");
		m_uiRoom.LoadScene(strScene);
		
		m_onetime_money = PluginMM.equipControl.model.GetEquipPrice(21010836, 99999);
		// OnTerm removes this handler. Without that, model updates would keep calling into a
		// destroyed panel.
		PluginMM.redgoddess.model.OnGoldInfoUpdate += updateview;
	}
	
	protected override void OnShow()
	{   
		PluginMM.redgoddess.model.SendGetToplist();
		PluginMM.redgoddess.model.SendGetInfo();
		updateview();
	}
	
	private void updateview()
	{
		// The model event can fire while the panel is hidden, so redraws are skipped until OnShow.
		if (Visible == false)
		{
			return;
		}
		
		m_opeactinfo = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 16, null);
		updateGodInfo();
		updateBottomBox();
		updateRewardBox();
	}
	
	private void updateGodInfo()
	{
		if (Visible == false)
		{
			return;
		}
		
		onetime_needmoney = false;
		tenttime_needmoney = false;
		RedGoddessModel model = PluginMM.redgoddess.model;
		int t = TimeUtils.GetGameTimeSec();
		// A goddess_id of 0 means there is no goddess data yet. Nothing is drawn and both flags
		// stay false.
		if (model.goddess_id == 0)
		{
			Log.LogInfo("[model.goddess_id=0");
			return;
		}
		
		NvshenAppearData appear_data = new NvshenAppearData();
		appear_data.SetBaseId(model.goddess_id);
		m_godroom.SetAppearData(appear_data);
		m_godroom.RotateY = 0f;
		
		entity.GoddessBase godbase = DB.GoddessBaseMap[model.goddess_id];
		m_godinfoboxGo.FindChild("god_name", false, true).SetText(GoddessUtils.GetGoddessName(godbase));
		m_godinfoboxGo.FindChild("get_text", false, true).SetText(GoddessUtils.GetGodEffectString(godbase, 0));
		
		if (m_opeactinfo == null)
		{
			Log.LogInfo("isShar==null");
			return;
		}
		
		// The buttons are shown only when c__voucher_stime < t < c__voucher_etime. At exactly
		// either bound they are hidden.
		if (m_opeactinfo.c__voucher_stime >= t || t >= m_opeactinfo.c__voucher_etime)
		{
			m_onebtnGo.SetActive(false);
			m_tenbtnGo.SetActive(false);
			return;
		}
		
		m_onebtnGo.SetActive(true);
		m_tenbtnGo.SetActive(true);
		
		// When the next free prayer time has passed, deltime is 0 or less, and ticket10 makes one
		// of the ten prayers free.
		int deltime = model.getLog.next_free_pray_date - t;
		int ticket10 = 0;
		if (deltime <= 0)
		{
			ticket10 = 1;
		}
		
		int hasVITicket = PluginMM.packageControl.model.GetEquipNumberByID(21010835, false);
		if (deltime > 0)
		{
			m_onebtnGo.FindChild("level_and_name", false, true).SetActive(true);
			// While a free prayer is pending, updateGodFreetime refreshes a countdown in this text
			// every 0.5 seconds.
			m_onebtnGo.FindChild("level_and_name", false, true).GetComponent<Text>().SetDynText(updateGodFreetime, null, 0.5f);
			// A currency price is shown only when the shop is closed and the player holds no
			// ticket. Otherwise the label shows a ticket count.
			if (PluginMM.shop.model.is_active_shopOpen() == false && hasVITicket < 1)
			{
				m_onebtnGo.FindChild("level_and_namete", false, true).SetText(TipsUtils.GetConsumeTipsicon(m_onetime_money, true));
			}
			else
			{
				m_onebtnGo.FindChild("level_and_namete", false, true).SetText("一次祈愿 x1");
			}
			
			if (hasVITicket < 1)
			{
				onetime_needmoney = true;
			}
		}
		else
		{
			m_onebtnGo.FindChild("level_and_name", false, true).SetActive(false);
			m_onebtnGo.FindChild("level_and_namete", false, true).SetText(Lang.GetString("#817"));
		}
		
		// Example: a free prayer is available and the player holds 4 tickets. needticket10 is 9,
		// so tenttime_needmoney is set, and with the shop closed the label shows m_onetime_money *
		// 5.
		int needticket10 = 10 - ticket10;
		if (needticket10 > hasVITicket)
		{
			tenttime_needmoney = true;
		}
		
		if (PluginMM.shop.model.is_active_shopOpen() == false && needticket10 > hasVITicket)
		{
			m_tenbtnGo.FindChild("level_and_namete", false, true).SetText(TipsUtils.GetConsumeTipsicon(m_onetime_money * (needticket10 - hasVITicket), true));
		}
		else
		{
			m_tenbtnGo.FindChild("level_and_namete", false, true).SetText("十次祈愿 x" + needticket10);
		}
	}
	
	/// <summary>
	/// Countdown callback for the single-prayer button. Once the free time is reached it returns an
	/// empty string and reruns updateGodInfo, which hides this text and relabels the button.
	/// </summary>
	private string updateGodFreetime(Text text, object data)
	{
		RedGoddessModel model = PluginMM.redgoddess.model;
		int deltime = model.getLog.next_free_pray_date - TimeUtils.GetServerTimeSec();
		string str = "";
		
		if (deltime > 0)
		{
			str = Lang.GetString("1050903", TimeUtils.Format_Time_By_Seconds(deltime, true));
		}
		else
		{
			updateGodInfo();
		}
		
		return str;
	}
	
	/// <summary>
	/// Counts down to c__voucher_etime. At zero it triggers a full redraw, which switches the panel
	/// into its outside-window layout.
	/// </summary>
	private string updateChargeActTime(Text text, object data)
	{
		int deltime = m_opeactinfo.c__voucher_etime - TimeUtils.GetServerTimeSec();
		if (deltime <= 0)
		{
			updateview();
		}
		
		return TimeUtils.Format_Time_By_Seconds(deltime, true);
	}
	
	/// <summary>
	/// Counts down to c__etime_sec. It is used by the bottom header outside the voucher window.
	/// </summary>
	private string updateopeTime(Text text, object data)
	{
		int deltime = m_opeactinfo.c__etime_sec - TimeUtils.GetServerTimeSec();
		return TimeUtils.Format_Time_By_Seconds(deltime, true);
	}
	
	private void updateBottomBox()
	{
		if (Visible == false)
		{   
			return;
		}
		
		RedGoddessModel model = PluginMM.redgoddess.model;
		if (m_opeactinfo == null)
		{
			m_bottombgGo.SetActive(false);
			return;
		}
		
		m_bottombgGo.SetActive(true);
		int t = TimeUtils.GetServerTimeSec();
		string strmyrank = "";
		// A rank of 0 means unranked, so the localized string "780" is shown in place of the
		// number.
		if (model.my_rank != 0)
		{
			strmyrank = Lang.GetString("1050481", model.my_score, model.my_rank);
		}
		else
		{
			strmyrank = Lang.GetString("1050481", model.my_score, Lang.GetString("780"));
		}
		
		UnityEngine.UI.Text headtext = m_bottombgGo.FindChild("head_text", false, true).GetComponent<Text>();
		// info_btn is looked up with the last argument false and is null-checked, so the layout
		// may lack it.
		GameObject timeslineparent = m_bottombgGo.FindChild("info_btn", false, false);
		// This uses the same window test as the buttons. Outside the window the header counts down
		// to the activity end and the time and reward links are hidden. Inside it counts down to
		// the voucher end.
		if (m_opeactinfo.c__voucher_stime >= t || t >= m_opeactinfo.c__voucher_etime)
		{
			m_bottombgGo.FindChild("rank_text", false, true).SetText(Lang.GetString("1050480") + "：" + strmyrank);
			headtext.SetDynText(updateopeTime, null, 0.5f);
			m_bottombgGo.FindChild("time_text", false, true).SetActive(false);
			m_bottombgGo.FindChild("reward_text", false, true).SetActive(false);
			if (timeslineparent != null)
			{
				timeslineparent.SetActive(false);
			}
		}
		else
		{
			m_bottombgGo.FindChild("rank_text", false, true).SetText(Lang.GetString("1050479") + "：" + strmyrank);
			headtext.SetDynText(updateChargeActTime, null, 0.5f);
			m_bottombgGo.FindChild("time_text", false, true).SetActive(true);
			m_bottombgGo.FindChild("reward_text", false, true).SetActive(true);
			if (timeslineparent != null && PluginMM.shop.model.is_active_shopOpen() == true)
			{
				timeslineparent.SetActive(true);
			}
		}
	}
	
	private void updateRewardBox()
	{
		RedGoddessModel model = PluginMM.redgoddess.model;
		if (m_opeactinfo == null || model.toplist_arr == null)
		{
			Log.LogInfo("showRewardBox=={0}   {1}", m_opeactinfo, model.toplist_arr);
			m_reward_boxGo.SetActive(false);
			return;
		}
		
		int t = TimeUtils.GetGameTimeSec();
		// isShow is true outside the voucher window, so the reward box is visible exactly when the
		// prayer buttons are hidden.
		bool isShow = (m_opeactinfo.c__voucher_stime >= t || t >= m_opeactinfo.c__voucher_etime);
		if (isShow == false)
		{   
			m_reward_boxGo.SetActive(false);
			return;
		}
		
		m_reward_boxGo.SetActive(true);
		List<PackOpeActivity.EggGoldTopMember> mTopmemberList = model.toplist_arr;
		int show_playernums = 6;
		if (mTopmemberList.Count > show_playernums)
		{   
			// GetRange copies the first six members. With six or fewer, list_item is the model's
			// own list, and the Sort below reorders it in place.
			mTopmemberList = mTopmemberList.GetRange(0, show_playernums);
		}
		
		List<PackOpeActivity.EggGoldTopMember> list_item = mTopmemberList;
		list_item.Sort(opeGetPetLogic.sorteToplistitem);
		m_reward_boxGo.FindChild("topmemberlist", false, true).GetComponent<UnityEngine.UI.List>().UpdateItems(list_item, opeGetPetLogic.updateToplistMember, 0);
		
		GameObject bgbntbox = m_reward_boxGo.FindChild("reward_button", false, true);
		// updateRewardBtn receives m_rewardlist. OnClick later hands that list to the reward
		// panel.
		opeGetPetLogic.updateRewardBtn(m_opeactinfo, bgbntbox, m_rewardlist, m_reward_boxGo.FindChild("reward_btn_root", false, true));
	}
	
	protected override void OnTerm()
	{ 
		// This unsubscribes the handler added in OnInit. Both rooms are destroyed and nulled so a
		// repeated OnTerm does nothing.
		PluginMM.redgoddess.model.OnGoldInfoUpdate -= updateview;
		if (m_uiRoom != null)
		{   
			m_uiRoom.Destroy();
			m_uiRoom = null;
		}
		
		if (m_godroom != null)
		{ 
			m_godroom.Destroy();
			m_godroom = null;
		}
	}
	
	protected override void OnClick(string id)
	{   
		if (id == "reward_button")
		{   
			// The activity item is read from the data attached to the clicked sender, not from
			// m_opeactinfo.
			var baseinfo = mygui_ext.GetData(_cur_sender) as entity.OpeActivityItem;
			
			CommonRewardPanel.ShowSimplePanel("", m_rewardlist, delegate
			{
				                                  PluginMM.ope_act_comm.model.SendJoin(baseinfo.activity_id, baseinfo.id, 1);
			                                  }, true, "", mygui2.PanelDepth._3000);
		}
		else if (id == "ten_button")
		{   
			// The shop tip opens only when tickets are short and the shop is open. In every other
			// case the prayer request is sent regardless of the flag.
			if (tenttime_needmoney == true && PluginMM.shop.model.is_active_shopOpen() == true)
			{
				PluginMM.shop.model.GoActiveShopTip(21010835);
			} 
			else
			{
				PluginMM.redgoddess.model.SendPray(10);
			}
		}
		else if (id == "once_button")
		{   
			if (onetime_needmoney == true && PluginMM.shop.model.is_active_shopOpen() == true)
			{
				PluginMM.shop.model.GoActiveShopTip(21010835);
			} 
			else
			{
				PluginMM.redgoddess.model.SendPray(1);
			}
		}
		else if (id == "time_text")
		{   
			PluginMM.toplist.ShowToplistCommonPanel(34);
		}
		else if (id == "reward_text")
		{   
			PluginMM.ope_act_comm.ShowOpeRewardList(m_opeactinfo);
		}
		else if (id == "toplist_btn")
		{   
			// The top list is requested again before the panel opens, so the panel can show
			// fresher rankings.
			PluginMM.redgoddess.model.SendGetToplist();
			PluginMM.toplist.ShowToplistCommonPanel(34);
		}
		else if (id == "preview_button")
		{
			RedGoddessModel model = PluginMM.redgoddess.model;
			PluginMM.goddess.ShowGoddessTip(model.goddess_id);
		}
		else if (id == "info_btn")
		{   
			PluginMM.reward_ctrl.ShowRewardLog(4);   
		}
	}
}
