/*
 * Builds a panel listing activity entries. On show it asks the server for data on activities whose
 * function checks pass, then rebuilds the list from the activity records returned for argument 5.
 * The list is sorted with enterable entries first and then by open level. Each row gets an image,
 * a title with its state, a description, extra buttons and a glow effect, all chosen by activity
 * id. Clicks are routed by the row's bound record and the clicked child's id. Handlers for
 * battle-info and wedding-ordering updates are added in OnInit, removed in OnTerm, and redraw only
 * while the panel is visible.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using entity;

public class WanfaHuodongLogic : mygui2.UILogic
{
	#region 
	/// <summary>
	/// Set in OnInit from the child named "List"; UpdateUI pushes the sorted records into it.
	/// </summary>
	UnityEngine.UI.List _list;
	#endregion

	protected override void OnInit()
	{
		_list = FindChild<UnityEngine.UI.List>("List");
		// Both handlers must be removed in OnTerm, or the models keep calling into a terminated
		// panel.
		PluginMM.gangbattlenew.model.OnBattleInfoUpdate += OnBattleInfoUpdate;
		PluginMM.wedding.model.OnOrderingUpdate += UpdateUI;
	}

	protected override void OnTerm()
	{
		PluginMM.gangbattlenew.model.OnBattleInfoUpdate -= OnBattleInfoUpdate;
		PluginMM.wedding.model.OnOrderingUpdate -= UpdateUI;
	}

	protected override void OnShow()
	{
		// Battle info is requested only once; when it arrives, OnBattleInfoUpdate redraws the
		// list.
		if (PluginMM.gangbattlenew.model.battle_info == null)
		{
			PluginMM.gangbattlenew.model.SendGetInfo();
		}

		// isOpen holds the negated result, so each request below is sent only when the function
		// check returns true.
		bool isOpen = !PluginMM.func_open.IsFuncOpen(122);
		if (isOpen == false)
		{
			PluginMM.wedding.model.SendGetOrdringInfo();
		}

		isOpen = !PluginMM.func_open.IsFuncOpen(181);
		if (isOpen == false)
		{
			PluginMM.heroway.model.SendGetMyteamInfo();
		}

		isOpen = !PluginMM.func_open.IsFuncOpen(208);
		if (isOpen == false)
		{
			PluginMM.sheng_yu.model.GetXiazhuInfo();
		}

		isOpen = !PluginMM.func_open.IsFuncOpen(228);
		if (isOpen == false)
		{
			PluginMM.xunlong.model.AskInfo();
		}

		// UpdateUI draws at once from cached data; only battle-info and wedding-ordering responses
		// trigger a later redraw here.
		PluginMM.team.model.SendC2M_ACTIVE_EXTRA_INFO();

		UpdateUI();
	}

	protected override void OnClick(string id)
	{
		// The record is the one UpdateItem bound to the row with SetData; clicks on anything
		// without a bound record are ignored.
		entity.ActiveBase data = mygui_ext.FindData<entity.ActiveBase>(_cur_sender);
		if (data ==  null)
		{
			return;
		}
		bool is_help = id == "Help";
		bool is_reward = id == "Reward";
		bool is_caixiang = id == "Caixiang";
		bool is_dianjiang = id == "DianJiang";
		bool is_history = id == "History";
		bool is_fuzhan = id == "fuzhan";
		int active_id = data.id;
		// The activity id picks the feature, and the clicked child id picks the action within it.
		// Any other child, such as the row itself, falls through to the entry action. For example,
		// id 20 with "DianJiang" connects with 21 and opens the panel in GetDianJiangInfoCallBack.
		switch (active_id)
		{
		case 2:
			PluginMM.g3v3.ShowTipPanel();
			break;
		case 6:
			if (is_help)
			{
				PluginMM.empire.ShowHelpPanel();
			}
			else if (is_reward)
			{
				EmpireWeekRewardPanel.ShowReward();
			}
			else
			{
				PluginMM.empire.Enter();
			}
			break;
		case 7:
			PluginMM.gang.EnterGangView("Team", 0);
			break;
		case 9:
			if (is_help)
			{
				PluginMM.mori.ShowHelpPanel();
			}
			else
			{
				PluginMM.mori.Enter();
			}
			break;
		case 10:
			PluginMM.team.EnterDirect(10, 0);
			break;
		case 14:
			PluginMM.love_task.Enter();
			break;
		case 16:
			PluginMM.best_team.CheckIsOpen();
			break;
		case 17:
			// The reward button always opens the reward panel; entering is gated by
			// IsFuncOpenAndTip(181).
			if (is_reward)
			{
				PluginMM.heroway.ShowRewardPanel();
			}
			else if (PluginMM.func_open.IsFuncOpenAndTip(181))
			{
				PluginMM.heroway.EnterActive();
			}
			break;
		case 18:
			if (is_help)
			{
				PluginMM.sheng_yu.ShowHelpPanel();
			}
			else if (is_caixiang)
			{
				PluginMM.sheng_yu.ShowCaixiangPanel();
			}
			else
			{
				PluginMM.sheng_yu.CheckIsOpen();
			}
			break;
		case 20:
			if (is_help)
			{
				PluginMM.shengbei.ShowHelpPanel();
			}
			else if (is_dianjiang)
			{
				PluginMM.dynamic_pk.ConnectPkServer(21, GetDianJiangInfoCallBack);
			}
			else
			{
				PluginMM.shengbei.CheckIsOpen();
			}
			break;
		case 22:
			if (is_help)
			{
				CommonHelpPanel.ShowHelp(Lang.GetString("TODO_WANFA_HUODONG_LOGIC_1"), Lang.GetString("TODO_WANFA_HUODONG_LOGIC_5"), TextAnchor.UpperLeft);
			}
			else
			{
				PluginMM.junbei.Enter();
			}
			break;
		case 24:
			if (is_help)
			{
				FuzhanRewardPreviewPanel.ShowPanel();
			}
			else if (is_fuzhan)
			{
				FuzhanMainPanel.ShowPanel();
			}
			else
			{
				PluginMM.fuzhan.Enter();
			}
			break;
		case 110:
			if (is_help)
			{
				CommonHelpPanel.ShowHelp(Lang.GetString("TODO_WANFA_HUODONG_LOGIC_2"), TextAnchor.UpperLeft);
			}
			else if (PluginMM.func_open.IsFuncOpenAndTip(122))
			{
				PluginMM.wedding.showMainpanel();
			}
			break;
		case 114:
			PluginMM.xunlong.ShowMainPanel();
			break;
		case 116:
			if (is_history)
			{
				PluginMM.horse_race.ShowHistory();
			}
			else
			{
				PluginMM.horse_race.Enter();
			}
			break;
		case 117:
			PluginMM.gangboss.model.SendC2B_GANG_BOSS_ENTRY();
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Passed to ConnectPkServer for the DianJiang button. It requests info, opens the panel, then
	/// requests the rank.
	/// </summary>
	private void GetDianJiangInfoCallBack()
	{
		PluginMM.shengbei.model.SendGetDianJiangInfo();
		PluginMM.shengbei.ShowDianJiangPanel();
		PluginMM.shengbei.model.SendC2B_SHENBEIWAR_PRE_END_RANK();
	}

	private void OnBattleInfoUpdate()
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		// A hidden panel skips the rebuild; OnShow calls UpdateUI again, so a skipped update is
		// redrawn then.
		bool isVisible= Visible;
		if (isVisible == false){
			return;
		}
		List<entity.ActiveBase> data_list = DBUtils.GetActiveBase(5);
		SortList(data_list);
		_list.UpdateItems(data_list, UpdateItem, 1);
		UpdateFlags();
	}

	private static void SortList(List<entity.ActiveBase> data_list)
	{
		foreach (ActiveBase abase in data_list)
		{
			string state;
			bool can_entry;
			GetState(abase, out state, out can_entry);
			// The flag is stored as 0 or 1 so the comparer can subtract flags directly.
			abase.is_not_open = can_entry ? 0 : 1;
		}
		// Worked example: a enterable (0) at level 30 and b blocked (1) at level 10 give -1, so a
		// comes first. With equal flags, levels 30 and 40 give -10. List.Sort is not stable, so
		// equal entries may swap order.
		data_list.Sort(delegate(ActiveBase a, ActiveBase b)
		              {
			int value;
			if (a.is_not_open == b.is_not_open){
				value = a.active_open_level - b.active_open_level;
			}else{
				value = a.is_not_open - b.is_not_open;
			}
			return value;
		});
	}

	/// <summary>
	/// Text source for the wedding row's button, re-evaluated every 0.5 s. Orders that have already
	/// ended are skipped. The first order that is upcoming or running decides the text. An upcoming
	/// order starting 120 s away is within 300, so it uses key 9; otherwise key 11 is used. A
	/// running order uses key 8 when order_status is 1 and key 10 otherwise. With no such order,
	/// only the title is shown.
	/// </summary>
	private string updatetimerstring(Text text, object data)
	{
		ActiveBase abase = data as ActiveBase;
		List<entity.WeddingOrder> orderlist = PluginMM.wedding.model.orderlist;
		int second = TimeUtils.GetServerTimeSec();
		for (int i = 0; i < orderlist.Count; i++)
		{
			entity.WeddingOrder order = orderlist[i];
			bool not_running = order.start_time > second || order.end_time < second;
			if (not_running)
			{
				if (order.start_time <= second)
				{
					continue;
				}
				int seconds = order.start_time - second;
				string timestring = TimeUtils.Format_Time_By_Seconds(seconds);
				if (seconds <= 300)
				{
					return string.Format("{0}{1}", abase.game_title, Lang.GetString("WANFA_HUODONG_LOGIC_9", new object[]
						{
							timestring
						}));
				}
				return string.Format("{0}{1}", abase.game_title, Lang.GetString("WANFA_HUODONG_LOGIC_11", new object[]
					{
						timestring
					}));
			}
			if (order.order_status == 1)
			{
				return string.Format("{0}{1}", abase.game_title, Lang.GetString("WANFA_HUODONG_LOGIC_8"));
			}
			return string.Format("{0}{1}", abase.game_title, Lang.GetString("WANFA_HUODONG_LOGIC_10"));
		}
		return abase.game_title;
	}

	private void UpdateItem(GameObject go, ActiveBase abase)
	{
		mygui_ext.SetData(go, abase);
		go.name = "item_" + abase.id;
		Debug.Log("UpdateItem");
		string img_path = "Textures/Huodong/" + abase.id;
		mygui_ext.SetRawImage(go, "Image", img_path);
		string state;
		bool can_entry;
		// Computed again because the values feed the title and the effect; several ids then
		// replace can_entry with their own plugin check.
		GetState(abase, out state, out can_entry);
		string name = abase.game_title;
		if (state != null)
		{
			name = name + "(" + state + ")";
		}
		GameObject btn_go = mygui_ext.FindChild(go, "btn");
		string desc;
		// Id 110 gets dynamic button text, and id 10 shows only its title. Every other id shows
		// the title with its state in parentheses, unless GetState returned null.
		if (abase.id == 110)
		{
			mygui_ext.SetDynText(btn_go.GetComponent<Text>(), new mygui2.GetDynTextHandler(updatetimerstring), abase, 0.5f);
			mygui_ext.SetText(go, "Desc", abase.rewards_intr);
			can_entry = PluginMM.wedding.model.IsWeddingCanEnter();
		}
		else if (abase.id == 10)
		{
			mygui_ext.SetText(btn_go, abase.game_title);
			desc = GetDesc(abase);
			mygui_ext.SetText(go, "Desc", desc);
		}
		else
		{
			mygui_ext.SetText(btn_go, name);
			desc = GetDesc(abase);
			mygui_ext.SetText(go, "Desc", desc);
			if (abase.id == 18)
			{
				can_entry = PluginMM.sheng_yu.IsCanEnter();
			}
			else if (abase.id == 20)
			{
				can_entry = PluginMM.shengbei.IsCanEnter();
			}
			else if (abase.id == 24)
			{
				can_entry = PluginMM.fuzhan.CanEnter();
			}
			else if (abase.id == 116)
			{
				can_entry = PluginMM.horse_race.IsCanEnter();
			}
			else if (abase.id == 117)
			{
				can_entry = PluginMM.redflag.model.IsHasRedFlag(106);
			}
		}

		bool show_reward = false;
		bool show_reward_flag = false;
		bool show_caixiang = false;
		bool show_dianjiang = false;
		bool show_fuzhan = false;
		if (abase.id == 6)
		{
			show_reward = true;
			show_reward_flag = PluginMM.empire.HasWeekRewardUnFetch();
		}
		if (abase.id == 17)
		{
			show_reward = true;
		}
		if (abase.id == 18)
		{
			show_caixiang = true;
		}
		if (abase.id == 20)
		{
			show_dianjiang = true;
		}
		if (abase.id == 24)
		{
			show_fuzhan = true;
		}
		mygui_ext.SetActive(go, "Reward", show_reward, true);
		mygui_ext.SetActive(go, "Caixiang", show_caixiang, true);
		mygui_ext.SetActive(go, "DianJiang", show_dianjiang, true);
		mygui_ext.SetActive(go, "fuzhan", show_fuzhan, true);
		mygui_ext.SetActive(go, "History", abase.id == 116, true);
		// Tishi_Remind is changed only on rows with a reward button; other rows leave it as it
		// was.
		if (show_reward)
		{
			mygui_ext.SetActive(go, "Tishi_Remind", show_reward_flag, true);
		}
		bool show_help = abase.id == 6 || abase.id == 9 || abase.id == 110 || abase.id == 12
			|| abase.id == 18 || abase.id == 20 || abase.id == 22 || abase.id == 24;
		mygui_ext.SetActive(go, "Help", show_help, true);

		bool show_effect = can_entry;
		if (abase.id == 10)
		{
			show_effect = false;
		}
		// Rows are reused, so the old effect is cleared before the new one is played. This keeps
		// effects from stacking.
		ClearEffect(go);
		if (show_effect == true)
		{
			PlayEffect("ui_uitubiao_tianjiaoshangxing", go, Vector2.zero, 0f, -5);
		}
	}

	/// <summary>
	/// When game info exists, state is the success string if the activity is enterable, or else the
	/// first line of the server message. For example, "Closed\nLevel 40" becomes "Closed". A
	/// newline at index 0 leaves the whole message. Game types 16, 2 and 20 always end with a null
	/// state. Type 116 gets null once the role level reaches active_open_level, and a
	/// level-requirement string before that.
	/// </summary>
	private static void GetState(object abase, out string state, out bool can_entry)
	{
		state = "";
		can_entry = false;
		GameInfo game_info = PluginMM.team.model.GetGameInfo((uint)((entity.ActiveBase)abase).id);
		if (game_info != null)
		{
			can_entry = game_info.can_entry;
			if (can_entry)
			{
				state = Lang.GetString("WANFA_HUODONG_LOGIC_3");
			}
			else
			{
				state = game_info.msg;
				int index = state.IndexOf('\n');
				if (index > 0)
				{
					state = state.Substring(0, index);
				}
			}
		}
		if (((entity.ActiveBase)abase).game_type_id == 16)
		{
			state = null;
		}
		if (((entity.ActiveBase)abase).game_type_id == 2)
		{
			state = null;
		}
		if (((entity.ActiveBase)abase).game_type_id == 20)
		{
			state = null;
		}
		if (((entity.ActiveBase)abase).game_type_id == 116)
		{
			if (PluginMM.role.model.role.level >= ((entity.ActiveBase)abase).active_open_level)
			{
				state = null;
			}
			else
			{
				state = Lang.GetString("WANFA_HUODONG_LOGIC_2", new object[]
				{
					((entity.ActiveBase)abase).active_open_level
				});
			}
		}
	}

	/// <summary>
	/// Builds two lines: a time line, then the rewards line. Id 7 takes its time from the
	/// gang-battle open time. Ids 2 and 6 switch to active_time_intr_ex when their game info sets
	/// use_extra_time.
	/// </summary>
	private static string GetDesc(object abase)
	{
		StringBuilder sb4 = new StringBuilder();
		int id = ((entity.ActiveBase)abase).id;
		if (id == 7)
		{
			sb4.Append(Lang.GetString("WANFA_HUODONG_LOGIC_6", new object[]
			{
				GetGangBattleOpenTimeStr(abase)
			}));
		}
		else
		{
			GameInfo game_info4 = PluginMM.team.model.GetGameInfo((uint)id);
			bool use_extra_time = (id == 2 || id == 6) && game_info4 != null && game_info4.use_extra_time;
			if (use_extra_time)
			{
				sb4.Append(Lang.GetString("WANFA_HUODONG_LOGIC_6", new object[]
				{
					((entity.ActiveBase)abase).active_time_intr_ex
				}));
			}
			else
			{
				sb4.Append(Lang.GetString("WANFA_HUODONG_LOGIC_6", new object[]
				{
					((entity.ActiveBase)abase).active_time_intr
				}));
			}
		}
		sb4.Append("\n");
		sb4.Append(Lang.GetString("WANFA_HUODONG_LOGIC_7", new object[]
		{
			((entity.ActiveBase)abase).rewards_intr
		}));
		return sb4.ToString();
	}

	/// <summary>
	/// The regular time text is used once the open time has passed or falls today. Otherwise the
	/// days left are rounded up: 90000 s / 86400 = 1.04, which shows 2.
	/// </summary>
	private static string GetGangBattleOpenTimeStr(object abase)
	{
		GangBattleNewModel model = PluginMM.gangbattlenew.model;
		int open_time = (int)model.battle_config.fun_open_time;
		int left_time = open_time - TimeUtils.GetServerTimeSec();
		string open_time_str = "";
		if (left_time <= 0 || TimeUtils.isSameToday(open_time))
		{
			open_time_str = ((entity.ActiveBase)abase).active_time_intr;
		}
		else
		{
			open_time_str = Lang.GetString("WANFA_HUODONG_LOGIC_17", new object[]
			{
				Mathf.Ceil(left_time / 86400f)
			});
		}
		string ret_str = open_time_str;
		return ret_str;
	}

	/// <summary>
	/// Sets the main panel's "Huodong" flag on when the list has any entries, and off when it is
	/// null or empty.
	/// </summary>
	protected override void ModifyFlags(List<mygui2.FlagInfo> list)
	{
		if (list == null || list.Count <= 0)
		{
			WanfaMainPanel.AddLeftFlags("Huodong", false);
		}
		else
		{
			WanfaMainPanel.AddLeftFlags("Huodong", true);
		}
	}
}
