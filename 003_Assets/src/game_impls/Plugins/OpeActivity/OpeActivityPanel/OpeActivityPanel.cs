/*
 * Builds the side menu of an operations-activity panel for one activity group: it filters the
 * shared menu list down to this group, applies per-type availability checks, and attaches a logic
 * child and a list row for each surviving entry. OnInit subscribes three model events that each
 * trigger a full rebuild, and OnTerm removes them. OnShow asks several plugin models for fresh
 * data and then rebuilds once from what is already loaded. The chosen page id lives in a static
 * field shared by all instances, and hiding the panel marks the chosen entry as read. Static
 * helpers derive red-dot flag keys from the group id.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;

public partial class OpeActivityPanel : MyPanel2, OpeActCommInterface
{
	/// <summary>
	/// Rows and logic children are named with the literal "menuitem" plus the entry id, so this
	/// prefix must stay equal to that literal or the saved selection will never match a row.
	/// </summary>
	public const string PRE_STRING = "menuitem";
	/// <summary>
	/// Static, so every instance of this panel shares it. SetSelectItem overwrites it with the
	/// selected row's GameObject name, and updateview reselects the row whose name equals it.
	/// </summary>
	public static string SelectPageId = PRE_STRING + "6000001";
	/// <summary>
	/// Only menu entries whose ope_gourp_id equals this value are listed; 53 also switches the
	/// header text in OnShow.
	/// </summary>
	public int ope_act_group_id = 0;

	/// <summary>
	/// Reassigned on every visible updateview and read by SetSelectItem.
	/// </summary>
	UnityEngine.UI.List menulist = null;
	LuckycatLogic m_luckcat = null;

	public int GetOpeActGroupId()
	{
		return ope_act_group_id;
	}

	protected override void OnInitComp(string id)
	{
	}

	protected override void OnInit()
	{
		// Each of these handlers rebuilds the whole list; OnTerm must remove exactly the same
		// three so the models stop calling into a terminated panel.
		PluginMM.ope_act_comm.model.OpeActMenusUpEvent += OpeActMenusUpEvent;
		PluginMM.ope_act_comm.model.ExpireRewardsGetEvent += ExpireRewardsGetEvent;
		PluginMM.reward_special.model.RewardUpdateEvent += RewardUpdateEvent;
	}

	protected override void OnTerm()
	{
		PluginMM.ope_act_comm.model.OpeActMenusUpEvent -= OpeActMenusUpEvent;
		PluginMM.ope_act_comm.model.ExpireRewardsGetEvent -= ExpireRewardsGetEvent;
		PluginMM.reward_special.model.RewardUpdateEvent -= RewardUpdateEvent;
	}

	protected override void OnShow()
	{
		// Group 53 gets its own header string; every other group shares the generic one.
		if (ope_act_group_id != 53)
			mygui_ext.SetText(FindChild("tx", false, true), Lang.GetString("act_ope_menu"));
		else
			mygui_ext.SetText(FindChild("tx", false, true), Lang.GetString("act_ope_menu_fuli"));

		// Reward-special types requested before rendering; type 4 and 5 entries below consult
		// isEnBuy from this model.
		List<int> types = new List<int>();
		types.Add(4);
		types.Add(3);
		types.Add(2);
		types.Add(1);
		types.Add(7);
		PluginMM.reward_special.model.SendGetRewardSpecialInfo(types);

		PluginMM.voucher.model.SendGetInfo();

		// The updateview call at the end renders whatever menu data is already held; the OnInit
		// handlers rebuild again when the menu, expire-reward or reward-special models raise their
		// events.
		PluginMM.ope_act_comm.model.SendGetOpeActMenus();
		PluginMM.ope_act_comm.model.SendGetVoucherToplist();
		PluginMM.ope_act_comm.model.SendGetOpeActivityAll();
		// The friend list is requested only while it is still empty.
		if (PluginMM.facebook.model.friendList.Count == 0)
			PluginMM.facebook.model.SendGetMyFriend();
		PluginMM.niudan.model.GetNiuDanInfo();

		PluginMM.route_act.model.GetRouteZBInfo();
		PluginMM.route_act.model.GetRouteLuckInfo();
		PluginMM.opeActivity.model.updateRedFlag();
		updateview();
	}

	void updateview()
	{
		// Events that fire while the panel is hidden do nothing here; OnShow rebuilds on the next
		// display.
		if (!Visible)
			return;

		menulist = FindChild("menulist", false, true).GetComponent<UnityEngine.UI.List>();
		// Clears rows from the previous build before refilling, so repeated events do not
		// duplicate entries.
		menulist.RemoveAllItems(false);
		var menus = PluginMM.ope_act_comm.model.ope_act_menus;
		bool is_select_exist = false;
		// Collects a dump of every menu entry, including filtered ones, logged once after the
		// loop.
		var sb = new StringBuilder();

		for (int i = 0; i < menus.Count; i++)
		{
			OpeActivityMenu opeinfo = menus[i];

			sb.Append(StringUtils2.GetStructStr<OpeActivityMenu>(opeinfo));
			sb.Append("\n");

			// Entries from other groups and entries already marked fetch-finished are never shown.
			if (opeinfo.ope_gourp_id != ope_act_group_id || opeinfo.is_fetch_finished)
				continue;

			// Type 4 is shown if purchase id 101 is available, or if the lifelong card is open and
			// id 201 is available.
			if (opeinfo.panel_type_id == 4)
			{
				bool can_buy = PluginMM.reward_special.model.isEnBuy(101, null)
					|| (PluginMM.server_info.model.server_info_data.is_lifelong_card_open && PluginMM.reward_special.model.isEnBuy(201, null));
				if (!can_buy)
					continue;
			}
			else
			{
				// These three checks run for every non-4 entry before the type-specific chain
				// below.
				if (opeinfo.panel_type_id == 5 && !PluginMM.reward_special.model.isEnBuy(1, null))
					continue;
				if (opeinfo.diy_open_id == 1 && !PluginMM.shengqi.model.is_shengqipos_full())
					continue;
				if (opeinfo.panel_type_id == 27 && !PluginMM.reward_special.IsOpenMagicPea())
					continue;

				// Guess activity needs loaded info, server time inside [begin, end] inclusive, and
				// enough role level. Example: begin 1000, end 2000: time 2000 shows it, 2001 hides
				// it.
				if (opeinfo.panel_type_id == 47)
				{
					PackGuess.B2C_GUESS_ACT _guess_info = PluginMM.opeActivity.model._guess_info;
					int curTime = TimeUtils.GetServerTimeSec();
					if (_guess_info == null || _guess_info.act_begin_time > curTime || _guess_info.act_end_time < curTime)
						continue;
					if (PluginMM.role.model.role.level < _guess_info.open_level)
						continue;
				}
				else if (opeinfo.panel_type_id == 49)
				{
					// Shown only when info exists, the has-flag is nonzero and level lies in [min,
					// max] inclusive; with min 30 and max 60, level 60 shows it and 61 hides it.
					PackYaoZhu.M2C_YAOZHU_GET_INFO _yaozhu_info = PluginMM.opeActivity.model._yaozhu_info;
					if (_yaozhu_info == null || _yaozhu_info.is_has_yaozhu == 0)
						continue;
					int lv = PluginMM.role.model.role.level;
					if (lv < _yaozhu_info.min_level || lv > _yaozhu_info.max_level)
						continue;
				}
				else if (opeinfo.panel_type_id == 53)
				{
					PackBackendActFood.M2C_BACKEND_ACT_FOOD _actfood_time_info = PluginMM.opeActivity.model._actfood_time_info;
					if (_actfood_time_info == null)
						continue;
					int curTime = TimeUtils.GetServerTimeSec();
					if (_actfood_time_info.begin_time > curTime || _actfood_time_info.end_time < curTime)
						continue;
					// Writes the title back onto the shared menu object, so the row text set later
					// uses the style-specific title.
					opeinfo.title = Lang.GetString("act_food_title_" + _actfood_time_info.style_id);
				}
				else if (opeinfo.panel_type_id == 56)
				{
					// Types 56 and 57 are gated on chargeconu ids 9 and 10, the same values later
					// given as sortid.
					if (!PluginMM.chargeconu.model.IsOpen(9))
						continue;
				}
				else if (opeinfo.panel_type_id == 57)
				{
					if (!PluginMM.chargeconu.model.IsOpen(10))
						continue;
				}
				else if (PluginMM.opeActivity.model.getopeBaseid(opeinfo.id) == 20)
				{
					if (PluginMM.ope_act_comm.model.expire_actitem_rewards.Count == 0)
						continue;
				}
				else if (opeinfo.diy_open_id == 99)
					continue;
			}

			// Used as the logic child's name, the row's GameObject name and the key compared with
			// SelectPageId.
			string item_cls_name = "menuitem" + opeinfo.id;
			bool skip_item = false;

			// Maps panel_type_id to a logic class whose template is MENU_ITEM_CLS plus the type
			// id, sometimes with a suffix. Types 14, 25, 39 and 55, and anything above 57, reach
			// default and get no row.
			switch (opeinfo.panel_type_id)
			{
				case 1:
					AddChild<OpeItemListLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name).opeinfo = opeinfo;
					break;
				case 2:
					AddChild<InviteInfoLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 3:
					AddChild<ActivationCodeLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 4:
				{
					// The card template has a separate variant when the lifelong card is closed.
					string card_suffix = PluginMM.server_info.model.server_info_data.is_lifelong_card_open ? "" : "_nolifelong";
					AddChild<OpeActCardLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id + card_suffix, item_cls_name);
					break;
				}
				case 5:
					AddChild<OpeActFundLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 6:
					AddChild<LuckycatLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 7:
				{
					var vobj = AddChild<OpeActivityCommLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.cur_opeinfo = opeinfo;
					break;
				}
				case 8:
				{
					var temp = AddChild<OpeVoucherToplistLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					temp.cur_opeinfo = opeinfo;
					break;
				}
				case 9:
					AddChild<VoucherReturnLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 10:
					AddChild<FBFriendDonateLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 11:
					AddChild<FBFriendshipCityLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 12:
					AddChild<FBFriendLikeLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 13:
					AddChild<VoucherGiftLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 15:
					AddChild<DownloadApkLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 16:
					AddChild<HelpGuidLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 17:
					// Type 17 gets no row while rebate info is missing.
					if (PluginMM.opeActivity.model.voucher_rebate_info == null)
						skip_item = true;
					else
						AddChild<VoucherRebateLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 18:
					AddChild<NiuDanLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 19:
				{
					var vobj = AddChild<opeGetPetLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.ope_menuinfo = opeinfo;
					break;
				}
				case 20:
					AddChild<LuckgoddessLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 21:
				{
					var vobj = AddChild<OpeConsumeToplistLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.cur_opeinfo = opeinfo;
					break;
				}
				case 22:
				{
					var child = AddChild<RedGoddessLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					child.cur_opeinfo = opeinfo;
					break;
				}
				case 23:
				{
					var child = AddChild<OldPlayerActiveLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					child.cur_opeinfo = opeinfo;
					break;
				}
				case 24:
				{
					var child = AddChild<MHunterBarLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					child.ope_act_id = opeinfo.id;
					break;
				}
				case 26:
				{
					var child = AddChild<SecretOrderLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					child.opeinfo = opeinfo;
					// Order type is 1 only for entry id 6000015 and 2 for every other entry.
					child.order_type = opeinfo.id == 6000015 ? 1 : 2;
					break;
				}
				case 27:
					AddChild<OpeActMagicPeaLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 28:
					AddChild<RouteLuckLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 29:
					AddChild<RouteZBLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 30:
					AddChild<OpeActExpireRewardLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 31:
					AddChild<YanhuaActivityLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 32:
				{
					var vobj = AddChild<ShootLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.shoottype = ShootModel.common_shoot_DABA;
					break;
				}
				case 33:
					AddChild<WishTreeLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 34:
					AddChild<ChoiceQuestionLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 35:
					AddChild<CoindozerActivityLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 36:
				{
					var vobj = AddChild<OpeActLianJinLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.cur_opeinfo = opeinfo;
					break;
				}
				case 37:
				{
					var vobj = AddChild<RotaryScoreLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.cur_opeinfo = opeinfo;
					break;
				}
				case 38:
				{
					var vobj = AddChild<RotaryScoreReturnLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.cur_opeinfo = opeinfo;
					break;
				}
				case 40:
				{
					var vobj = AddChild<ChristmasSnowLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.opetype = 1;
					break;
				}
				case 41:
					AddChild<LuckAnniversaryLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 42:
					// This type's template name carries a fixed suffix.
					AddChild<BallShootLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id + "_show_redpoint", item_cls_name);
					break;
				case 43:
				{
					var vobj = AddChild<ChristmasSnowLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.opetype = 3;
					break;
				}
				case 44:
				{
					var vobj = AddChild<ChristmasSnowLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.opetype = 4;
					break;
				}
				case 45:
				{
					var vobj = AddChild<ShootLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.shoottype = ShootModel.common_shoot_snow;
					break;
				}
				case 46:
					AddChild<VoucherBackLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 47:
					AddChild<JBGuessLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 48:
					AddChild<TaskWeekLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 49:
					AddChild<YaoZhuLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 50:
				{
					var vobj = AddChild<ChristmasSnowLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.opetype = 5;
					break;
				}
				case 51:
					AddChild<TangGuoShootLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 52:
				{
					var vobj = AddChild<ShootLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					vobj.shoottype = ShootModel.common_shoot_food;
					break;
				}
				case 53:
				{
					PackBackendActFood.M2C_BACKEND_ACT_FOOD actfood_info = PluginMM.opeActivity.model._actfood_time_info;
					if (actfood_info != null)
						AddChild<ActFoodLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id + "_show_" + actfood_info.style_id, item_cls_name);
					break;
				}
				case 54:
					AddChild<MonstereventLogic>(LOGIC_GRP_NAME, MENU_ITEM_CLS + opeinfo.panel_type_id, item_cls_name);
					break;
				case 56:
				{
					// Types 56 and 57 share one template and are told apart only by sortid.
					var activity = AddChild<GamePlugins.ChargeContinueLogic>(LOGIC_GRP_NAME, "ChargeContinueLogic", item_cls_name);
					activity.sortid = 9;
					break;
				}
				case 57:
				{
					var activity = AddChild<GamePlugins.ChargeContinueLogic>(LOGIC_GRP_NAME, "ChargeContinueLogic", item_cls_name);
					activity.sortid = 10;
					break;
				}
				default:
					Log.LogError("unknown ope act panel type:{0}", new object[] { opeinfo.panel_type_id });
					// Unknown types are logged and get neither a child nor a row.
					skip_item = true;
					break;
			}

			if (skip_item)
				continue;

			// A row is added only after its logic child exists; the entry object stored on it is
			// read back by SetSelectItem.
			GameObject menuItem = menulist.AddItem();
			mygui_ext.SetText(mygui_ext.FindChild(menuItem, "tx", false, true), opeinfo.title);
			menuItem.name = "menuitem" + opeinfo.id;
			mygui_ext.SetData(menuItem, opeinfo);

			// Restores the previously chosen page when its entry is still listed.
			if (SelectPageId == item_cls_name)
			{
				Log.LogInfo("select ope act page:{0}", new object[] { SelectPageId });
				menulist.gameObject.GetComponent<ToggleGroup>().SelectItemById(SelectPageId);
				is_select_exist = true;
			}
		}

		Log.LogInfo("ope act menus:{0}", new object[] { sb.ToString() });

		// With no saved page present, the first row is selected and immediately marked read; if
		// nothing ends up selected, SetSelectItem logs and returns.
		if (!is_select_exist)
		{
			Log.LogInfo("select page is not exist, select first item.", new object[0]);
			ToggleGroup group = menulist.gameObject.GetComponent<ToggleGroup>();
			group.SelectItemByIndex(0);
			SetSelectItem();
		}
		menulist.MoveToFirstSelectedItem(true, false);
		UpdateFlags();
	}
	void OpeActMenusUpEvent()
	{
		updateview();
	}
	void RewardUpdateEvent()
	{
		updateview();
	}
	void ExpireRewardsGetEvent()
	{
		updateview();
	}
	/// <summary>
	/// Stores the selected row's name as SelectPageId, writes the current server time to player
	/// prefs under a key built from the role's unique_key and the entry id, clears is_new, and
	/// calls AddNewFlags with add false, which keeps the dot only if the entry still has a red
	/// flag.
	/// </summary>
	void SetSelectItem()
	{
		Toggle item = menulist.GetComponent<ToggleGroup>().GetFirstSelected();
		if (item == null)
		{
			Log.LogInfo("err select item id is not exist.", new object[0]);
			return;
		}
		GameObject target = item.gameObject;
		SelectPageId = target.name;
		OpeActivityMenu temp = mygui_ext.GetData(target) as OpeActivityMenu;
		MyPlayerPrefs.SetInt(PluginMM.role.model.role.unique_key + temp.id, TimeUtils.GetServerTimeSec());
		Log.LogInfo("set opeactmenu id:[{0}] title:[{1}] to readed tim:[{2}]", new object[] { temp.id, temp.title, TimeUtils.GetServerTimeSec() });
		temp.is_new = false;
		AddNewFlags(temp.id, false);
	}
	/// <summary>
	/// Only the hiding message is handled, so the read mark is saved when the panel closes.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id != GC_MSG_HIDING) return;
		SetSelectItem();

	}

	/// <summary>
	/// The top-menu button for this group gets a red dot while the flag list is non-empty and loses
	/// it when the list is null or empty.
	/// </summary>
	protected override void ModifyFlags(List<FlagInfo> list)
	{
		var flag_id = GetTopMenuTypeID(ope_act_group_id);
		if (list == null || list.Count <= 0)
		{
			UILogic.RemoveFlag(flag_id);
		}
		else
		{
			UILogic.AddFlag(flag_id, FlagType.RedDot, null, false, -17f, -17f);

		}
	}

	/// <summary>
	/// Looks the entry up by exact id and returns early for entries still marked new. Groups 0, 1,
	/// 7 and 53 use a per-entry key; groups 4, 8 and 9 recompute the gift button from all menus and
	/// ignore add; any other group toggles its top-menu button.
	/// </summary>
	public static void AddLeftFlags(int opeid,bool add)
	{
		OpeActivityMenu opeinfo = null;
		string key = null;
		opeinfo = PluginMM.opeActivity.model.GetOpeInfo_byid(opeid);
		if (opeinfo == null)
		{
			Log.LogInfo("对应活动ID：{0}", new object[] { opeid });
			return;
		}
		if (opeinfo.is_new) return;

		int gid = opeinfo.ope_gourp_id;
		if (gid == 0 || gid == 1 || gid == 7 || gid == 53)
		{
			key = GetOpeActPanelClsName(gid) + "_" + opeid;
			if (add)
				UILogic.AddFlag(key, FlagType.RedDot, null, false, -14f, -10f);
			else
				UILogic.RemoveFlag(key);
		}
		else if (gid == 4)
		{
			updateLimitGiftRedFlag(TopMenuType2.xjlb, gid);
		}
		else if (gid == 8)
		{
			updateLimitGiftRedFlag(TopMenuType2.xjlb2, gid);
		}
		else if (gid == 9)
		{
			updateLimitGiftRedFlag(TopMenuType2.xjlb3, gid);
		}
		else
		{
			key = GetTopMenuTypeID(gid);
			if (add)
				UILogic.AddFlag(key, FlagType.RedDot, null, false, -17f, -17f);
			else
				UILogic.RemoveFlag(key);
		}
	}

	/// <summary>
	/// Scans the shared menu list and stops at the first entry of the group with a red flag; if
	/// none exists, or the list is empty, the dot is removed.
	/// </summary>
	public static void updateLimitGiftRedFlag(TopMenuType2 xjlb_type,int groupid){
		var opelist = PluginMM.ope_act_comm.model.ope_act_menus;
		var key = MainUIUtils.GetMenu2FlagId(xjlb_type);
		bool boo = false;
		for(int i = 0;i < opelist.Count;i++){
			boo = opelist[i].ope_gourp_id == groupid && opelist[i].is_has_redflag;
			if(boo) break;
		}
		if(boo){
			UILogic.AddFlag(key, FlagType.RedDot, null, false, -17f, -17f);
		}else{
			UILogic.RemoveFlag(key);
		}
	}
	/// <summary>
	/// Gives the panel class name for a group, used as the flag-key prefix; for example, group 7
	/// and id 6000001 give "OpeActPanelCallReturn_6000001". Any group not listed uses
	/// "OpeActivityPanel".
	/// </summary>
	static string GetOpeActPanelClsName(int ope_group_id)
	{
		var cls = "OpeActivityPanel";
		switch (ope_group_id)
		{
			case 7:
				cls = "OpeActPanelCallReturn";
				break;
			case 1:
				cls = "OpeActPanelVerUpNotice";
				break;
			case 53:
				cls = "OpeActPanelFULI";
				break;
			default:
				break;
		}
		return cls;
	}

	/// <summary>
	/// Finds the entry through its base id rather than its exact id, and acts only for groups 0, 1
	/// and 53. With add true the dot sits at offset -25; otherwise it stays at the -14 offset used
	/// by AddLeftFlags while the entry has a red flag, and is removed if not.
	/// </summary>
	public static void AddNewFlags(int opeid,bool add)
	{
		OpeActivityMenu opeinfo = null;
		string key = null;
		opeinfo=PluginMM.opeActivity.model.GetOpeInfo_bybaseid(PluginMM.opeActivity.model.getopeBaseid(opeid));
		if (opeinfo == null)
		{
			Log.LogInfo("对应活动ID：{0}", new object[] { opeid });
			return;
		}
		int gid = opeinfo.ope_gourp_id;
		if (gid != 0 && gid != 1 && gid != 53)
			return;

		string cls = GetOpeActPanelClsName(gid);
		key = cls + "_" + opeid;

		if (add)
		{
			UILogic.AddFlag(key, FlagType.RedDot, null, false, -25f, -10f);
		}
		else if (opeinfo.is_has_redflag)
		{
			UILogic.AddFlag(key, FlagType.RedDot, null, false, -14f, -10f);
		}
		else
		{
			UILogic.RemoveFlag(key);
		}
	}
	/// <summary>
	/// Groups 53 and any unlisted group, including 0, resolve through GetMenuFlagId on TopMenuType;
	/// the listed groups use GetMenu2FlagId on TopMenuType2.
	/// </summary>
	public static string GetTopMenuTypeID(int ope_act_gid)
	{
		string type_id = "";
		switch (ope_act_gid)
		{
			case 1:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.ver_up_notice);
				break;
			case 2:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.vtop_wing);
				break;
			case 3:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.vtop_shenbing);
				break;
			case 4:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.xjlb);
				break;
			case 5:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.lev_xjlb);
				break;
			case 7:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.call_return);
				break;
			case 8:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.xjlb2);
				break;
			case 9:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.xjlb3);
				break;
			case 10:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.mysc);
				break;
			case 11:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.tree);
				break;
			case 12:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.rotary_score);
				break;
			case 51:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.xsdh1);
				break;
			case 52:
				type_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.xsdh2);
				break;
			case 53:
				type_id = MainUIUtils.GetMenuFlagId(TopMenuType.Fuli);
				break;
			default:
				type_id = MainUIUtils.GetMenuFlagId(TopMenuType.Opeactivity);
				break;
		}
		return type_id;
	}
}
