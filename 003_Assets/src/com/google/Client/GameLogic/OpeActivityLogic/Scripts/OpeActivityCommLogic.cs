/*
 * Runs one operational-activity page: OnShow resolves the data interface from the root logic, then
 * UpdateUI rebuilds the header intro, the seven-day tab strip and the sub-item list for
 * cur_opeinfo.id. UpdateUI does nothing while the window is hidden or the activity is missing from
 * the model. While SetActItemData builds each row, it records which rows can be fetched and which
 * are unmet, and UpdateActItemUI uses those ids to scroll to the earliest such row. Row buttons
 * either route to a go-to panel or send join requests, sometimes after a count or confirm dialog.
 * The effect list and both id lists are shared state that must be cleared before each rebuild and
 * on hide.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;

internal partial class OpeActivityCommLogic : mygui2.UILogic {
	private partial class ActIdActCommLogic
	{
		/// <summary>
		/// Activity id read back on every tick by the static GetActIntroText; the id and owning
		/// logic travel together as the handler's data object because a static handler has no
		/// instance.
		/// </summary>
		public int act_id;
		public OpeActivityCommLogic logic;

		public ActIdActCommLogic(int act_id, OpeActivityCommLogic logic)
		{
			this.act_id = act_id;
			this.logic = logic;
		}
	}

	/// <summary>
	/// Controller whose model holds the activity and sub-item dictionaries, player progress and the
	/// SendJoin call used throughout this class.
	/// </summary>
	private OpeActivityCommControl _ope_act_comm_ctrl;
	/// <summary>
	/// Root logic cast to OpeActCommInterface on each show; its group id switches the header intro
	/// to the call-return format when it equals 7. The cast yields null if the root logic lacks the
	/// interface.
	/// </summary>
	private OpeActCommInterface _opeact_data_interface;
	/// <summary>
	/// Menu entry on display: its id keys ope_act_bases_dic, and its one_act_item_id selects the
	/// single item checked by the link-click and call-return paths.
	/// </summary>
	public OpeActivityMenu cur_opeinfo;
	/// <summary>
	/// Filled by SetActItemData and emptied by ClearAllEffect, which must run before each rebuild
	/// so effects from the previous build stop.
	/// </summary>
	private List<SimpleEffect> _en_fetch_effects = new List<SimpleEffect>();         // 可领取物品的特效
	/// <summary>
	/// Both id lists are appended in row order during a build, so UpdateActItemUI finds the top row
	/// by scanning indices, not by list position.
	/// </summary>
	private List<int> _now_en_fetch_actitem_ids = new List<int>();                   // 当前页面可领取的活动子项ID
	private List<int> _now_no_reach_actitem_ids = new List<int>();                   // 当前页面未满足条件的活动子项ID


	// 第1步 组件初始化
	protected override void OnInit () {
	}

	// 第2步 窗体显示状态改变
	protected override void OnShow () {
		// Resolved here, before UpdateUI, because UpdateHeadInfoUI and GetActIntroText read the
		// group id from it.
		_opeact_data_interface = GetRootLogic () as OpeActCommInterface;
		// true resets the day tab to the current day and auto-scrolls the item list, which the
		// event-driven refreshes do not do.
		UpdateUI (true);
	}

	protected override void OnHide () {
		// Stops effects and clears both id lists so the next show starts from an empty state.
		ClearAllEffect ();
		_now_no_reach_actitem_ids.Clear ();
		_now_en_fetch_actitem_ids.Clear ();
	}

	// 第3步 窗体操作
	protected override void OnClick (string id) {
		// 活动子项领取按钮
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232366)) {
			// The row button's label is the only marker of go-to mode: SetActItemData sets this
			// exact localized text when a condition is unmet, so such a click opens the route
			// panel instead of joining.
			if (mygui_ext.GetText(_cur_sender) == Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438012))) {
				OnClickHowReach(mygui_ext.GetData(_cur_sender) as PackOpeActivity.ChOpeActivityItem);
				return;
			}
			PackOpeActivity.ChOpeActivityItem ch_act_item = mygui_ext.GetData(_cur_sender) as PackOpeActivity.ChOpeActivityItem;
			// Indexed without a key check; the row data comes from ch_act_items_dic for an item
			// that was in the built list.
			OpeActivityItem act_item = _ope_act_comm_ctrl.model.ope_act_item_bases_dic[ch_act_item.activity_item_id];
			// When checkBagSize(true) returns true, the claim stops here before any request is
			// sent.
			if (PluginMM.packageControl.model.checkBagSize(true))
				return;
			// Every item except sort 1 with condition 1 is sent at once with a count of one; only
			// that pairing, which GetProcess formats as an exchange with remaining times, goes
			// through the checks below.
			if (act_item.activity_item_sort_id != 1 || act_item.exchange_cond_sort_id != 1) {
				_ope_act_comm_ctrl.model.SendJoin(act_item.activity_id, ch_act_item.activity_item_id, 1);
				return;
			}
			// A prerequisite id of zero or less means the item has no prerequisite.
			bool is_pre_finish = act_item.pre_act_item_id <= 0 || _ope_act_comm_ctrl.IsPreActItemJoinFinish(act_item);
			if (is_pre_finish == false) {
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438048)), false, false);
				return;
			}
			// Remaining joins allowed now; it becomes both the starting value and the limit in the
			// count dialog below.
			int join_times = _ope_act_comm_ctrl.GetEnJoinTimes(act_item.id);
			int shop_id = 0;
			// With no joins left, an item that IsMaiZengExhAct accepts opens the shop tip for the
			// shop_id it returns, and nothing is sent.
			if (join_times <= 0 && _ope_act_comm_ctrl.model.IsMaiZengExhAct(act_item, out shop_id)) {
				EquipBase equip_base = DB.EquipBaseMap[shop_id];
				PluginMM.shop.model.GoActiveShopTip(shop_id);
				return;
			}
			if (act_item.exchange_reward_sort_id == 1) { // 多次领取
				string tips = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438182));
				string title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438218));
				// With 5 joins left the dialog opens at 5 and caps at 5. The first callback sends
				// the chosen count unchanged, and the second restyles the dialog's tips area to
				// hold the tips text.
				CommonNumberInputPanel.ShowTenUse(title, join_times, join_times, title
				, delegate(int input_times)
				{
					_ope_act_comm_ctrl.model.SendJoin(act_item.activity_id, ch_act_item.activity_item_id, input_times);
				}
				, delegate(int input_times, CommonNumberInputPanel p)
				{
					GameObject go_input_panel = p.gameObject;
					if (go_input_panel == null)
						return;
					GameObject go_tips = mygui_ext.FindChild(go_input_panel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273890), false, true);
					// A fixed minimum height gives the inserted tips text room inside the dialog
					// layout.
					go_tips.GetComponent<LayoutElement>().minHeight = 100f;
					mygui_ext.SetText(mygui_ext.FindChild(go_tips, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439366), false, true), tips);
				});
			} else {
				// Single-exchange path: a yes/no dialog shows the remaining count, and Yes sends
				// exactly one join.
				string tips = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438104), new object[] { join_times });
				CommonMessagePanel.ShowYesNo("", tips, delegate ()
				{
					_ope_act_comm_ctrl.model.SendJoin(act_item.activity_id, ch_act_item.activity_item_id, 1);
				}
				, null, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438138), 0);
			}
			return;
		}
		// 点击活动描述中的链接
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438246)) {
			Text txt_target = _cur_sender.GetComponentInChildren<Text> ();
			// TestHit returns the markup string under the pointer; only hits starting with the
			// link prefix are treated as links, and anything else is ignored.
			string hit_str = txt_target.TestHit (_cur_event_data.pointerEventData);
			if (string.IsNullOrEmpty (hit_str) || hit_str.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(436936)) == false)
				return;
			Dictionary<string, string> hit_str_dic = TextParser.ParseUrl (hit_str, (Dictionary<string, string>)null);
			string url = Convert.ToString(StringDictUtils.GetString (hit_str_dic, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438276), (string)null));
			// A url value of two characters or fewer is treated as empty.
			if (string.IsNullOrEmpty(url) || url.Length <= 2)
				return;
			// Values lacking the expected leading text get the fixed prefix prepended before
			// OpenURL.
			if (url.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438286)) == false)
				url = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438298) + url;
			Application.OpenURL(url);
			// The url is opened in every case; the visit is recorded only when the page's single
			// item is sort 2 with special condition 65.
			if (!_ope_act_comm_ctrl.model.ope_act_item_bases_dic.ContainsKey(cur_opeinfo.one_act_item_id))
				return;
			OpeActivity ope_act = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
			OpeActivityItem one_act_item = _ope_act_comm_ctrl.model.ope_act_item_bases_dic[cur_opeinfo.one_act_item_id];
			if (one_act_item.activity_item_sort_id != 2 || one_act_item.exchange_special_cond_sort_id != 65)
				return;
			// 记录已浏览活动链接
			_ope_act_comm_ctrl.model.clicked_act_link_dic[cur_opeinfo.id] = 1;
			// Rebuilt without auto-scroll so the list stays where the user left it while the row
			// reflects the recorded visit.
			UpdateActItemUI (ope_act, false);
			return;
		}
		// 复制角色ID
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438316)) {
			long player_id = PluginMM.role.model.role.player_id;
			// The numeric player id goes to the clipboard as plain decimal text, then a localized
			// tip confirms the copy.
			AppUtils.SetClipboard(player_id.ToString());
			BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438342)), false, false);
		}
	}

	// 第3步 窗体数据改变
	protected override void OnChange (string id) {
		// The only change handled comes from the seven-day tab group; picking a day rebuilds that
		// day's items and scrolls to the first fetchable or unmet row.
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438384))
		{
			// Unlike UpdateUI, this lookup does not check that the key exists first.
			OpeActivity act_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
			UpdateActItemUI (act_base, true);
		}
	}

	// 更新UI
	private void OpeActivityBaseUpEvent ()
	{	
		// Each of these event handlers forwards to UpdateUI with is_onshow false, so the chosen
		// day tab and scroll position are kept across model updates.
		UpdateUI ();
	}

	private void InActReachInfoUpdate ()
	{
		UpdateUI ();
	}

	private void OpeActLangPackUpEvent()
	{
		UpdateUI();
	}

	private void ChOpeActivityUpEvent()
	{
		UpdateUI();
	}

    private void FullServJoinTimesUpEvent () {
        UpdateUI();
    }

    private void VipLevelChangeEvent()
    {
        UpdateUI();
    }

	private void OnPackageItemUpdate ()
	{
		// Bag contents only affect rows when some exchange activity is present, so other bag
		// updates skip the rebuild.
		bool is_contain_equip_exh_act = _ope_act_comm_ctrl.model.HasEquipExhOpeAct();
		if (is_contain_equip_exh_act == false) {
			return;
		}
		UpdateUI();
	}

	private void UpdateUI (bool is_onshow = false)
	{
		// Events can arrive while hidden; skipping the work here also means the next OnShow does
		// the full rebuild.
		if (Visible == false)
			return;
		// The tab strip and the optional call-return section start hidden; UpdateEDayActTogglesUI
		// and GetCallReturnActIntro show them again when they apply.
		FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438384), false, true).SetActive(false);
		// This lookup is optional, so a page layout without this child is accepted.
		GameObject go_obj = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438412), false, false);
		if (go_obj != null)
			go_obj.SetActive(false);
		if (_ope_act_comm_ctrl.model.ope_act_bases_dic.ContainsKey(cur_opeinfo.id) == false)
			return;
		OpeActivity act_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
		// Order matters: the header may show the section hidden above, and the tabs must be
		// updated before UpdateActItemUI reads the selected day.
		UpdateHeadInfoUI (act_base);
		UpdateEDayActTogglesUI (act_base, is_onshow);
		UpdateActItemUI (act_base, is_onshow);
	}

	// 更新活动头部描述UI
	private void UpdateHeadInfoUI (OpeActivity activity_base) {
		GameObject go = FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112), false, true);
		// 活动详情按钮
		GameObject det_btn_go = mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438246), false, true);
		// The trimmed intro decides whether the details button is shown; the call-return format
		// replaces it for group 7.
		string intro = activity_base.intro.Trim ();
		if (_opeact_data_interface.GetOpeActGroupId() == 7) {
			intro = GetCallReturnActIntro (activity_base);
		}
		int remain_sec = activity_base.c__etime_sec - TimeUtils.GetServerTimeSec ();
		// With 604800 seconds (seven days) or more left, or when the activity's first item is the
		// notice kind, the intro is set once. Otherwise GetActIntroText refreshes it every 0.5 s
		// to show a countdown.
		bool is_notice_act = remain_sec >= 604800 || isUpdateNotceAct(activity_base);
		if (is_notice_act) {
			mygui_ext.SetText(mygui_ext.FindChild(det_btn_go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438482), false, true), intro);
		} else {
			Text dyn_cmp = mygui_ext.FindChild<Text> (det_btn_go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438482), false, true);
			mygui_ext.SetDynText (dyn_cmp, new mygui2.GetDynTextHandler(GetActIntroText), new ActIdActCommLogic (activity_base.id, this), 0.5f);
		}
		// An empty intro hides the details button even if dynamic text was attached.
		det_btn_go.SetActive(!string.IsNullOrEmpty(intro));
		// A Button is added only when the intro contains the link marker, and only once, so taps
		// on the text reach OnClick's link branch.
		if (intro.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438504)) == -1 || det_btn_go.GetComponent<Button>() != null)
			return;
		det_btn_go.AddComponent<Button>();
	}

	// 召回类活动的介绍文字
	public string GetCallReturnActIntro(OpeActivity activity_base)
	{
		// Returns the untrimmed intro unless the group is 7 and the page's single item is sort 2
		// with special condition 53. In that case the optional section is shown and a localized
		// line carrying the player id, plus a separator, is put in front.
		string intro = activity_base.intro;
		if (_opeact_data_interface.GetOpeActGroupId() != 7)
		{
			return intro;
		}
		if (!_ope_act_comm_ctrl.model.ope_act_item_bases_dic.ContainsKey(cur_opeinfo.one_act_item_id))
		{
			return intro;
		}
		OpeActivityItem act_item = _ope_act_comm_ctrl.model.ope_act_item_bases_dic[cur_opeinfo.one_act_item_id];
		if (act_item.activity_item_sort_id == 2 && act_item.exchange_special_cond_sort_id == 53)
		{
			// This method shows the section as a side effect, and it runs from UpdateHeadInfoUI
			// and also on each 0.5 s tick of GetActIntroText.
			FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438412), false, true).SetActive(true);
			intro = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438518), new object[] { PluginMM.role.model.role.player_id }) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204864) + activity_base.intro;
		}
		return intro;
	}

	// 该活动是否需显示活动介绍
	private bool isUpdateNotceAct(OpeActivity activity_base)
	{
		// Answers from the first item found for this activity only; dictionary enumeration order
		// decides which item that is when an activity has several.
		Dictionary<int, OpeActivityItem> item_dic = PluginMM.ope_act_comm.model.ope_act_item_bases_dic;
		foreach (int item_id in item_dic.Keys)
		{
			OpeActivityItem oaci = item_dic[item_id];
			if (oaci.activity_id == activity_base.id)
			{
				return oaci.activity_item_sort_id == 1 && oaci.exchange_cond_sort_id == 6;
			}
		}
		return false;
	}

	// 活动详情显示(活动描述与剩余时间)
	private static string GetActIntroText(object text, object data)
	{
		// Static dynamic-text handler: it rereads the activity on every tick, so the countdown
		// follows server time. It returns an empty string once the activity leaves the model.
		OpeActivityCommControl ctrl = PluginMM.ope_act_comm;
		int act_id = (data as ActIdActCommLogic).act_id;
		OpeActivityCommLogic logic = (data as ActIdActCommLogic).logic;
		if (!ctrl.model.ope_act_bases_dic.ContainsKey(act_id))
		{
			return "";
		}
		OpeActivity ope_act = ctrl.model.ope_act_bases_dic[act_id];
		int remain_sec = ope_act.c__etime_sec - TimeUtils.GetServerTimeSec();
		string html_intro = ope_act.intro.Trim();
		if ((logic.GetRootLogic() as OpeActCommInterface).GetOpeActGroupId() == 7)
		{
			html_intro = logic.GetCallReturnActIntro(ope_act);
		}
		// Bands: over 7 days shows the intro alone; over a day shows days plus the formatted
		// remainder; over zero shows the formatted seconds; otherwise the ended suffix is
		// appended.
		if (remain_sec > 604800)
		{
			return html_intro;
		}
		if (remain_sec > 86400)
		{
			object[] arr = new object[6];
			arr[0] = html_intro;
			arr[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438678);
			// Example: 200000 s left gives 200000/86400 = 2 days, and 200000 % 86400 = 27200 s is
			// formatted as the remainder.
			arr[2] = remain_sec / 86400;
			// The day unit depends on lang_id: one language gets the localized unit wrapped in the
			// same fixed string on both sides, and every other language gets a fixed unit string.
			arr[3] = BuilderConfig.lang_id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226536) ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672) + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202716)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438736);
			arr[4] = TimeUtils.Format_Time_By_Seconds(remain_sec % 86400, true);
			arr[5] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(390094);
			html_intro = string.Concat(arr);
		}
		else if (remain_sec > 0)
		{
			html_intro = html_intro + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438678) + TimeUtils.Format_Time_By_Seconds(remain_sec, true) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(390094);
		}
		else
		{
			html_intro += JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438574);
		}
		return html_intro;
	}

	// 更新7天活动的Tab界面
	private void UpdateEDayActTogglesUI (OpeActivity activity_base, bool is_reset_eday_sel = false)
	{
		GameObject o = FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438384), false, true);
		GameObject content_go = FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116082), false, true);
		// Activities that are not seven-day hide the tabs and give the content area the taller 542
		// height; seven-day ones shrink it to 396 to make room for the tabs.
		if (!_ope_act_comm_ctrl.model.eday7_ope_act_ids.Contains(activity_base.id)) {
			o.SetActive (false);
			content_go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 542f);
			return;
		}
		o.SetActive (true);
		UnityEngine.UI.List list = o.GetComponent<UnityEngine.UI.List> ();
		// Days 1 to 7 are fixed; each becomes one tab through SetEDayItemData, which stores the
		// day number as the tab data.
		List<int> day_list = new List<int> ();
		day_list.Add (1);
		day_list.Add (2);
		day_list.Add (3);
		day_list.Add (4);
		day_list.Add (5);
		day_list.Add (6);
		day_list.Add (7);
		list.UpdateItems<int>(day_list, SetEDayItemData, 0);
		// 没有选中项或者需要重置时选择当前活动日
		object sel_data = list.GetFirstSelectedData ();
		// A day is picked automatically only when nothing is selected or a reset was requested, so
		// a user's choice survives event refreshes.
		if (sel_data == null || is_reset_eday_sel) {
			// One-based day since start: a start 90000 s ago gives 90000/86400 + 1 = 2, which
			// selects the tab at index 1. The value is capped at 7 so later days stay on the last
			// tab.
			int remain_day = (TimeUtils.GetServerTimeSec() - activity_base.c__stime_sec) / 86400 + 1;
			if (remain_day > 7)
				remain_day = 7;
			GameObject day_go = list.GetItem(remain_day - 1);
			list.SelectItemByData(mygui_ext.GetData(day_go), true, true);
		}
		content_go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 396f);
		UpdateFlags();
	}

	// 设置7天活动子项的数据
	private void SetEDayItemData (GameObject go_item, int day_i) {
		// The plain day number stored here is what GetNowSelDayIdx converts back to pick that
		// day's items.
		mygui_ext.SetData(go_item, day_i);
		go_item.name = string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438750), day_i);
		mygui_ext.SetText(mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, true), Lang.GetString(string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438772), day_i)));
		GameObject icon_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true);
		mygui_ext.SetSprite(icon_go, string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438800), day_i));
		OpeActivity base_act = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
		// Same day formula as the tab selection but without the cap, so after day 7 no tab
		// matches, every icon is gray and every arrow is hidden.
		int remain_day = (TimeUtils.GetServerTimeSec() - base_act.c__stime_sec) / 86400 + 1;
		bool is_now_day = day_i == remain_day;
		ugui_ext.SetGray(icon_go.GetComponent<Image>(), !is_now_day);
		GameObject arrow_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(265434), false, true);
		if (!is_now_day) {
			arrow_go.SetActive(false);
			return;
		}
		arrow_go.SetActive(true);
		// The deadline is the last second of that day: start + day_i*86400 - 1, so day 2 ends at
		// start + 172799.
		mygui_ext.SetDynText(arrow_go.GetComponent<Text>(), new mygui2.GetDynTextHandler(GetOpeActExpire), base_act.c__stime_sec + day_i * 24 * 3600 - 1, 0.5f);
	}

	private static string GetOpeActExpire (object txt, object data) {
		string text;
		// Data is the deadline in server seconds. Beyond 7 days or after the deadline the text is
		// empty; otherwise it uses the same day and remainder split as GetActIntroText, without
		// the intro.
		int remain_sec = Convert.ToInt32(data) - TimeUtils.GetServerTimeSec();
		if (remain_sec > 604800)
		{
			text = "";
		}
		else if (remain_sec > 86400)
		{
			text = string.Concat((object)(remain_sec / 86400), (object)JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438736), (object)TimeUtils.Format_Time_By_Seconds(remain_sec % 86400, true));
		}
		else if(remain_sec > 0)
		{
			text = TimeUtils.Format_Time_By_Seconds(remain_sec, true);
		}
		else
		{
			text = "";
		}
		return text;
	}
	
	// 更新子项ui
	private void UpdateActItemUI (OpeActivity activity_base, bool is_auto_sel = false) {
		GameObject group_go = FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112), false, true);
		UnityEngine.UI.List list = mygui_ext.FindChild<UnityEngine.UI.List> (group_go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438852), false, true);
		// Gives 0 for an activity that is not seven-day, otherwise the selected day from 1 to 7,
		// and this value filters the items fetched below.
		int sel_day_idx = GetNowSelDayIdx (activity_base);

		// SetActItemData appends to these lists and starts new effects, so they are emptied first;
		// skipping this would double the ids and leave old effects playing.
		ClearAllEffect ();
		_now_en_fetch_actitem_ids.Clear ();
		_now_no_reach_actitem_ids.Clear ();
		List<OpeActivityItem> act_item_base_list = _ope_act_comm_ctrl.model.GetOpeActivityItems(activity_base.id, true, false, false, sel_day_idx, true);
		// 生成
		list.UpdateItems<OpeActivityItem> (act_item_base_list, SetActItemData, 0);
		if (is_auto_sel == false)
			return;

		// 优先滚动到可领取的子项，否则滚动到未满足条件的子项
		List<int> move_actitem_ids = _now_en_fetch_actitem_ids.Count > 0 ? _now_en_fetch_actitem_ids : _now_no_reach_actitem_ids;
		Dictionary<int, OpeActivityItem> item_dic = _ope_act_comm_ctrl.model.ope_act_item_bases_dic;
		int move_idx = 0;
		// Finds the row index to scroll to among the recorded ids: fetchable rows if any exist,
		// unmet rows otherwise.
		foreach (int act_item_id in move_actitem_ids)
		{
			int idx_pos = act_item_base_list.IndexOf(item_dic[act_item_id]);
			if (idx_pos >= 0 && (move_idx == 0 || move_idx > idx_pos))
				move_idx = idx_pos;
		}
		// Example: hits at indices 4 and 2 give 2 and the list scrolls to row 2; a result of 0 or
		// 1 leaves the list unscrolled.
		if (move_idx <= 1)
			return;
		GameObject move_go = list.GetItem(move_idx);
		if (move_go != null)
			list.MoveToItem(mygui_ext.GetData(move_go), true, false);
	}

	// 设置每个活动子项的数据
	private void SetActItemData (GameObject go_item, OpeActivityItem act_item_base) {
		// Every listed item needs a player record in ch_act_items_dic; it becomes the row data
		// here and the button data at the end, which OnClick reads.
		PackOpeActivity.ChOpeActivityItem ch_act_item = _ope_act_comm_ctrl.model.ch_act_items_dic[act_item_base.id];
		mygui_ext.SetData(go_item, ch_act_item);
		GameObject extra_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201838), false, true);
		GameObject process_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(387022), false, true);
		extra_go.SetActive(false);

		// 标题与进度描述
		bool is_contain_title;
		// When is_contain_title is true the returned string already includes the title and
		// replaces it, and the separate progress line is hidden.
		string process_str = GetProcess (act_item_base, out is_contain_title);
		GameObject title_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, true);
		if (!is_contain_title)
		{
			mygui_ext.SetText(title_go, act_item_base.title);
			mygui_ext.SetTextAndActive(process_go, process_str);
		}
		else
		{
			mygui_ext.SetText(title_go, process_str);
			process_go.SetActive(false);
		}

		// 物品详情信息
		GameObject box_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240410), false, true);
		GameObject reward_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60166), false, true);
		// Exchange items (sort 1, condition 1) show their required items, a target marker and
		// rewards through UpdateEquipExhUI; all others show only the reward list.
		if (act_item_base.activity_item_sort_id != 1 || act_item_base.exchange_cond_sort_id != 1)
		{
			mygui_ext.SetActiveIfNeed(box_go, false);
			mygui_ext.SetActiveIfNeed(reward_go, true);
			UnityEngine.UI.List item_list = reward_go.GetComponent<UnityEngine.UI.List> ();
			item_list.UpdateItems<EquipItem>(act_item_base.c__reward_equips, SetRewardItemData, 0);
		}
		else
		{
			mygui_ext.SetActiveIfNeed(box_go, true);
			mygui_ext.SetActiveIfNeed(reward_go, false);
			UpdateEquipExhUI(act_item_base, go_item);
		}

		// 领取按钮
		GameObject icon_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234616), false, true);
		GameObject btn_get_go = mygui_ext.FindChild(icon_go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232366), false, true);
		GameObject effect_center_go = mygui_ext.FindChild(icon_go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281254), false, true);
		Button btn_get = btn_get_go.GetComponent<Button>();
		Image btn_get_img = btn_get_go.GetComponent<Image>();
		bool is_normal_act = act_item_base.activity_item_sort_id == 1;
		bool is_en_fetch = false;
		// Sprite and label are reset on every build because the go-to branch below swaps both.
		mygui_ext.SetSprite(btn_get_img, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438882));
		string btn_txt;
		// A dedicated exchange label is used when the language table has one, otherwise the
		// general claim label.
		if (act_item_base.exchange_cond_sort_id == 1 && is_normal_act && Lang.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438920)))
		{
			btn_txt = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438920));
		}
		else
		{
			btn_txt = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(374536));
		}

		int en_join_times = _ope_act_comm_ctrl.GetEnJoinTimes (act_item_base.id);
		// At least one past join is needed to count as fully joined, so an item never joined with
		// zero remaining shows a gray, disabled button rather than the completed marker.
		bool is_all_joined = en_join_times <= 0 && ch_act_item.join_times > 0;
		effect_center_go.SetActive(is_all_joined);
		if (is_all_joined)
		{
			btn_get_go.SetActive(false);
			mygui_ext.SetActiveIfNeed(process_go, false);
		}
		else
		{
			btn_get_go.SetActive(true);
			btn_get.interactable = en_join_times > 0;
			ugui_ext.SetGray(btn_get_img, en_join_times <= 0);
			mygui_ext.SetText(btn_get_go, btn_txt);
			// Captured before the override below, so items made clickable only by IsMaiZengExhAct
			// get no fetch effect.
			is_en_fetch = btn_get.interactable;
			if (en_join_times > 0)
			{
				_now_en_fetch_actitem_ids.Add(act_item_base.id);
			}
			else
			{
				_now_no_reach_actitem_ids.Add(act_item_base.id);
			}
			// Sort-1 items that IsMaiZengExhAct accepts stay clickable and ungrayed at zero
			// remaining, so OnClick can handle them.
			if (is_normal_act && en_join_times <= 0 && _ope_act_comm_ctrl.model.IsMaiZengExhAct(act_item_base))
			{
				btn_get.interactable = true;
				ugui_ext.SetGray(btn_get_img, false);
			}
		}

		if (is_normal_act)
		{
			int join_times = 0;
			// For sort-1 items CheckJoinTimes against act_exh_times decides the completed marker
			// again, which overrides the visibility set above.
			bool reach_cond = _ope_act_comm_ctrl.model.CheckJoinTimes(act_item_base, act_item_base.act_exh_times, out join_times);
			effect_center_go.SetActive(!reach_cond);
			// A button hidden above is shown again when the join limit is reached, and it is
			// clickable only for items IsMaiZengExhAct accepts.
			if (ugui_ext.IsActive(btn_get_go) == false && reach_cond)
			{
				bool is_full_join_can_get_act = _ope_act_comm_ctrl.model.IsMaiZengExhAct(act_item_base);
				btn_get_go.SetActive(true);
				btn_get.interactable = is_full_join_can_get_act;
				ugui_ext.SetGray(btn_get_img, !is_full_join_can_get_act);
				mygui_ext.SetText(btn_get_go, btn_txt);
				is_en_fetch = false;
			}
			if (!is_contain_title)
			{
				process_go.SetActive(reach_cond);
			}
		}

		// 未达成时按钮改为前往
		bool is_show_how_reach = act_item_base.activity_item_sort_id == 2 && IsShowHowReach(act_item_base.exchange_special_cond_sort_id) && _ope_act_comm_ctrl.model.CheckExpire(act_item_base, false, true);
		// Only a disabled button on a row without the completed marker becomes a go-to button; the
		// label set here is what OnClick compares against.
		if (is_show_how_reach && btn_get.interactable == false && ugui_ext.IsActive(effect_center_go) == false)
		{
			btn_get.interactable = true;
			mygui_ext.SetSprite(btn_get_img, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438942));
			ugui_ext.SetGray(btn_get_img, false);
			mygui_ext.SetText(btn_get, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438012)));
			is_en_fetch = false;
		}

		// 可领取物品的特效
		if (is_en_fetch && !(is_normal_act && act_item_base.exchange_cond_sort_id == 1))
		{
			SimpleEffect effect = PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240368), btn_get_go, Vector2.zero, 0f, -5);
			_en_fetch_effects.Add(effect);
		}
		mygui_ext.SetData(btn_get_go, ch_act_item);
	}

	// 奖励物品详情
	private void SetRewardItemData (GameObject go_item, EquipItem equip_item) {
		equip_ext.SetEquipBoxUI(go_item, equip_item.equip_id, equip_item.stack_num, 0, 2, true, false, true, -1);
	}

	// 兑换活动的奖励物品详情
	private void SetRewardItemDataForEquipExh (GameObject go_item, EquipItem equip_item) {
		GameObject item_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222588), false, true);
		GameObject item_get_go = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240436), false, true);
		int equip_id = equip_item.equip_id;
		// The target-marker id 0 and the fixed ids that UpdateEquipExhUI appends use the box
		// without tips; every other item uses the full box.
		if (equip_id == 0 || equip_id == 89000002 || equip_id == 21010007 || equip_id == 89000023 || equip_id == 21011702)
		{
			equip_ext.SetEquipBoxNoTips(item_go, equip_id, equip_item.stack_num, 0, 2, true);
		}
		else
		{
			equip_ext.SetEquipBoxUI(item_go, equip_id, equip_item.stack_num, 0, 2, true, false, true, -1);
		}
		// Slot id 0 is the target marker: its marker child is shown and the item box is hidden.
		item_get_go.SetActive(equip_item.equip_id == 0);
		item_go.SetActive(equip_item.equip_id != 0);
	}

	// 刷新兑换活动所需物品
	private void UpdateEquipExhUI (OpeActivityItem act_item_base, GameObject go_item) {
		UnityEngine.UI.List list = mygui_ext.FindChild<UnityEngine.UI.List> (go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240410), false, true);
		// The two comma lists are paired by index and must have the same length; ids "1,2" with
		// nums "3,4" give item 1 x3 and item 2 x4.
		string[] equip_ids = StringUtils.SplitArgs (act_item_base.need_equip_ids, ',');
		string[] equip_nums = StringUtils.SplitArgs (act_item_base.need_equip_nums, ',');
		List<EquipItem> equip_items = new List<EquipItem> ();
		for (int i = 0; i < equip_ids.Length; ++i) {
			EquipItem equip_item = new EquipItem ();
			equip_item.equip_id = Convert.ToInt32 (equip_ids[i]);
			equip_item.stack_num = Convert.ToInt32 (equip_nums[i]);
			equip_items.Add (equip_item);
		}
		// Each positive ext value adds one more required entry with a fixed id, and ext_value4
		// chooses which of two ids ext_value3 uses.
		if (act_item_base.ext_value1 > 0) {
			var equip_item = new EquipItem ();
			equip_item.equip_id = 89000002;
			equip_item.stack_num = act_item_base.ext_value1;
			equip_items.Add (equip_item);
		}
		if (act_item_base.ext_value2 > 0) {
			var equip_item = new EquipItem ();
			equip_item.equip_id = 21010007;
			equip_item.stack_num = act_item_base.ext_value2;
			equip_items.Add (equip_item);
		}
		if (act_item_base.ext_value3 > 0) {
			var equip_item = new EquipItem ();
			equip_item.equip_id = act_item_base.ext_value4 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230366) ? 89000023 : 21011702;
			equip_item.stack_num = act_item_base.ext_value3;
			equip_items.Add (equip_item);
		}
		// 兑换目标位置
		var empty_item = new EquipItem ();
		empty_item.equip_id = 0;
		equip_items.Add (empty_item);
		// Rewards go after the marker, so the row reads: required items, marker, then rewards.
		equip_items.InsertRange (equip_items.Count, act_item_base.c__reward_equips);
		list.UpdateItems<EquipItem> (equip_items, SetRewardItemDataForEquipExh, 0);
	}

	// 获取当前选中的天数
	private int GetNowSelDayIdx (OpeActivity activity_base) {
		// Returns 0 for an activity that is not seven-day, and 1 when no tab is selected or the
		// selected tab carries no data.
		if (!_ope_act_comm_ctrl.model.eday7_ope_act_ids.Contains(activity_base.id)) {
			return 0;
		}
		Toggle cur_selected_toggle = FindChild<ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438384), false, true).GetFirstSelected();
		if (cur_selected_toggle == null)
		{
			return 1;
		}
		object cur_selected_toggle_data = mygui_ext.GetData(cur_selected_toggle);
		if (cur_selected_toggle_data == null)
		{
			return 1;			// 默认第1天
		}
		return Convert.ToInt32(cur_selected_toggle_data);
	}

	// 获取活动子项的进度描述
	private string GetProcess(OpeActivityItem act_item_base, out bool is_contain_title)
	{
		Character role = PluginMM.role.model.role;
		int activity_item_sort_id = act_item_base.activity_item_sort_id;
		int exchange_cond_sort_id = act_item_base.exchange_cond_sort_id;
		int special_cond_sort_id = act_item_base.exchange_special_cond_sort_id;
		string str = act_item_base.title;
		// Defaults to true so that any path not setting it makes the caller put the string into
		// the title slot.
		is_contain_title = true;
		OpeActivityCommModel model = _ope_act_comm_ctrl.model;
		string process_format = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439088);
		string no_reach_txt = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439166);
		string reach_txt = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439150);

		// 充值类活动
		if ((activity_item_sort_id == 1 && exchange_cond_sort_id == 3) || (activity_item_sort_id == 2 && exchange_cond_sort_id == 2))
		{
			// A missing progress entry counts as 0 in the localized recharge text.
			int voucher_total = model.voucher_process_dic.ContainsKey(act_item_base.id) ? model.voucher_process_dic[act_item_base.id].voucher_total : 0;
			str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(438976), new object[] { voucher_total });
			is_contain_title = false;
			return str;
		}

		// 兑换类活动显示剩余次数
		if (activity_item_sort_id == 1 && exchange_cond_sort_id == 1)
		{
			PackOpeActivity.ChOpeActivityItem ch_act_item = model.ch_act_items_dic[act_item_base.id];
			// The daily limit wins when it is nonzero: a limit of 3 with 1 joined today appends 2
			// of 3; otherwise the lifetime limit is compared with total joins. The remaining count
			// never goes below 0.
			int exh_times = act_item_base.eday_exh_times == 0 ? act_item_base.act_exh_times : act_item_base.eday_exh_times;
			int joined_times = act_item_base.eday_exh_times == 0 ? ch_act_item.join_times : ch_act_item.today_join_times;
			str += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439020), exh_times - joined_times > 0 ? exh_times - joined_times : 0, exh_times);
			return str;
		}

		if (activity_item_sort_id != 2)
		{
			return str;
		}

		// Each condition formats the reached or unreached text, the current value and the target;
		// a value equal to the target counts as reached.
		switch (special_cond_sort_id)
		{
			case 3:
			{
				int consume_total = model.consume_process_dic.ContainsKey(act_item_base.id) ? model.consume_process_dic[act_item_base.id].consume_total : 0;
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439044), new object[] { consume_total });
				is_contain_title = false;
				break;
			}
			case 1:
			{
				str += string.Format(process_format, role.level < act_item_base.special_limit_min ? no_reach_txt : reach_txt, role.level, act_item_base.special_limit_min);
				break;
			}
			case 33:
			{
				int pet_num = PluginMM.pet.model.getPetNumByMinAptitude(act_item_base.ext_value2);
				str += string.Format(process_format, pet_num < act_item_base.ext_value1 ? no_reach_txt : reach_txt, pet_num, act_item_base.ext_value1);
				break;
			}
			case 42:
			{
				int total_star = PluginMM.tollgate.GetChaptersTotalStar();
				str += string.Format(process_format, total_star < act_item_base.special_limit_min ? no_reach_txt : reach_txt, total_star, act_item_base.special_limit_min);
				break;
			}
			case 21:
			{
				int jewel_total_level = PluginMM.equipBarControl.GetJewelTotalLevel();
				str += string.Format(process_format, jewel_total_level < act_item_base.special_limit_min ? no_reach_txt : reach_txt, jewel_total_level, act_item_base.special_limit_min);
				break;
			}
			case 44:
			{
				int chaos_num = PluginMM.pet.model.chaos_num_total;
				str += string.Format(process_format, chaos_num < act_item_base.special_limit_min ? no_reach_txt : reach_txt, chaos_num, act_item_base.special_limit_min);
				break;
			}
			case 22:
			{
				str += string.Format(process_format, role.fight_capacity < act_item_base.special_limit_min ? no_reach_txt : reach_txt, role.fight_capacity, act_item_base.special_limit_min);
				break;
			}
			case 41:
			{
				int jewel_reach_num = PluginMM.equipBarControl.GetJewelLevReachNum(act_item_base.ext_value2);
				int need_num = act_item_base.ext_value1;
				str += string.Format(process_format, jewel_reach_num < need_num ? no_reach_txt : reach_txt, jewel_reach_num, need_num);
				break;
			}
			case 46:
			{
				int baowu_num = PluginMM.petEquipControl.model.GetDressBaowuNumByQuality(act_item_base.ext_value2);
				int need_num = act_item_base.ext_value1;
				str += string.Format(process_format, baowu_num < need_num ? no_reach_txt : reach_txt, baowu_num, need_num);
				break;
			}
			case 53:
			{
				int need_num = act_item_base.ext_value1;
				int vip_level = act_item_base.ext_value2;
				int player_num = model.call_player_vips_dic.ContainsKey(vip_level) ? model.call_player_vips_dic[vip_level] : 0;
				str += string.Format(process_format, player_num < need_num ? no_reach_txt : reach_txt, player_num, need_num);
				break;
			}
			default:
			{
				// Conditions 101 to 199 read counts reported by the model, which default to 0 when
				// absent; other unlisted conditions return the title alone.
				if (special_cond_sort_id >= 101 && special_cond_sort_id <= 199)
				{
					int reach_num = model.inact_reach_infos_dic.ContainsKey(act_item_base.id) ? model.inact_reach_infos_dic[act_item_base.id] : 0;
					if (reach_num > 0)
					{
						int reach_uptime = model.inact_reach_uptimes_dic.ContainsKey(act_item_base.id) ? model.inact_reach_uptimes_dic[act_item_base.id] : 0;
						// 达成时间不在活动期间内的不计
						if (reach_uptime > act_item_base.c__etime_sec || reach_uptime < act_item_base.c__stime_sec)
						{
							reach_num = 0;
						}
					}
					int need_num = act_item_base.ext_value1;
					str += string.Format(process_format, reach_num < need_num ? no_reach_txt : reach_txt, reach_num, need_num);
				}
				break;
			}
		}
		return str;
	}

	// 处理活动前往达成的方法
	public void OnClickHowReach (PackOpeActivity.ChOpeActivityItem ch_act_item) {
		// Only sort-2 items have a route; any other sort is logged as an error with its id and
		// nothing opens.
		OpeActivityItem ope_act_item_base = _ope_act_comm_ctrl.model.ope_act_item_bases_dic[ch_act_item.activity_item_id];
		if (ope_act_item_base.activity_item_sort_id != 2)
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439176), new object[] { ope_act_item_base.id });
			return;
		}
		FuncOpenControl func_open = PluginMM.func_open;
		PackageControl package_ctrl = PluginMM.packageControl;
		// Each condition opens its related panel. Gated ones first call IsFuncOpenAndTip with
		// their own function id and return without opening when it fails; unknown conditions are
		// logged.
		switch (ope_act_item_base.exchange_special_cond_sort_id) {
		case 1:
			package_ctrl.ShowItemGet(89000001);
			break;
		case 2:
		case 4:
			// For conditions 2 and 4, the charge panel is requested through a callback, and the
			// tollgate panel is opened right after in any case.
			PluginMM.voucher.model.canshoweuChargePanel(() => PluginMM.voucher.ShowCharge());
			PluginMM.tollgate.ShowTollgatePanel();
			break;
		case 13:
		case 102:
			if (!func_open.IsFuncOpenAndTip(5))
				return;
			PluginMM.zuoqi.ShowZuoqiPanel();
			break;
		case 21:
		case 41:
			if (!func_open.IsFuncOpenAndTip(20))
				return;
			PluginMM.equip_jewel_ctrl.ShowMainPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190766), "");
			break;
		case 22:
			PluginMM.strong.ShowStrongLevelPanel();
			break;
		case 33:
		case 103:
			if (!func_open.IsFuncOpenAndTip(39))
				return;
			PluginMM.activityMainCtrl.ShowMainPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233732), "");
			break;
		case 35:
			if (!func_open.IsFuncOpenAndTip(85))
				return;
			PluginMM.voucher.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439226));
			break;
		case 36:
		case 43:
			if (!func_open.IsFuncOpenAndTip(13))
				return;
			PluginMM.pet.ShowMainPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279574), "");
			break;
		case 38:
		case 39:
			if (!func_open.IsFuncOpenAndTip(22))
				return;
			PluginMM.equip_strong_ctrl.ShowMainPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279632), "");
			break;
		case 42:
			if (!func_open.IsFuncOpenAndTip(42))
				return;
			PluginMM.tollgate.ShowTollgatePanel();
			break;
		case 44:
		case 101:
			if (!func_open.IsFuncOpenAndTip(16))
				return;
			PluginMM.pet.ShowMainPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279502), "");
			break;
		case 46:
			if (!func_open.IsFuncOpenAndTip(66))
				return;
			PluginMM.petEquipControl.ShowMainPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235004), "");
			break;
		default:
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(439246), new object[] { ope_act_item_base.id, ope_act_item_base.exchange_special_cond_sort_id });
			break;
		}
	}

	// 是否显示该类活动达成方式
	private bool IsShowHowReach (int exchange_special_cond_sort_id) {
		// The set listed here matches the cases in OnClickHowReach's switch, so every go-to button
		// it enables has a route; the two switches must change together.
		switch (exchange_special_cond_sort_id)
		{
			case 1:
			case 2:
			case 4:
			case 13:
			case 21:
			case 22:
			case 33:
			case 35:
			case 36:
			case 38:
			case 39:
			case 41:
			case 42:
			case 43:
			case 44:
			case 46:
			case 101:
			case 102:
			case 103:
				return true;
			default:
				return false;
		}
	}

	// 清除所有活动特效
	private void ClearAllEffect () {
		// Each effect is stopped at once, then the list is emptied so it only ever holds effects
		// from the current build.
		foreach (var effect_go in _en_fetch_effects) {
			effect_go.StopNow();
		}
		_en_fetch_effects.Clear();
	}
}
