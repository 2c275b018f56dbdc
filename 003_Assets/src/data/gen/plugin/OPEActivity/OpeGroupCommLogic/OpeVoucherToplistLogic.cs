/*
 * Shows a voucher top-list activity panel: a 3D preview of the selected reward, the top ten ranks,
 * and a bottom area with tips, a countdown and a join button. OnInit subscribes to four model
 * events and builds one of two preview rooms, chosen by the root panel's group id (3 gets a loaded
 * scene, any other group a character appear room). OnShow and every subscribed event funnel into
 * UpdateUI. UpdateUI returns early while hidden or when no base entry exists for cur_opeinfo.id;
 * otherwise it rebuilds the item list, the preview, the rank list and the bottom area, in that
 * order. OnTerm removes the same four handlers and destroys whichever room and model exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;
using entity;
using obj;

internal class OpeVoucherToplistLogic : UILogic
{
	/// <summary>
	/// Character preview room; OnInit creates it only when the group id is not 3, so UpdateRoleUI
	/// must only run for those groups.
	/// </summary>
	private GuiAppearRoom _room;
	private OpeActivityPanel _main_panel;
	private ToplistControl _toplist_ctrl;
	/// <summary>
	/// Its id is the key into ope_act_bases_dic for every refresh, so it must be set before the
	/// panel is shown.
	/// </summary>
	public OpeActivityMenu cur_opeinfo;
	private OpeActivityCommControl _ope_act_comm_ctrl;
	/// <summary>
	/// Scene preview room; OnInit creates it only for group 3, and it hosts the item model that
	/// _WaitShenbingRoot attaches.
	/// </summary>
	private GuiSceneRoom _scene_room;
	/// <summary>
	/// The item model currently shown in the scene; _WaitShenbingRoot destroys it before creating a
	/// new one, so only one exists at a time.
	/// </summary>
	private ObjAppear _shenbing_appear;

	public override void OnCollectDepends(ResPack pack)
	{
	}

	protected override void OnInit()
	{
		// Each handler added here is removed in OnTerm; adding one here without removing it there
		// keeps this logic reachable from the model after it is torn down.
		_ope_act_comm_ctrl.model.ChOpeActivityUpEvent += ChOpeActivityUpEvent;
		_ope_act_comm_ctrl.model.FullServJoinTimesUpEvent += FullServJoinTimesUpEvent;
		_ope_act_comm_ctrl.model.VoucherToplistUpEvent += VoucherToplistUpEvent;
		_ope_act_comm_ctrl.model.VTopMyTotalVGoldUpEvent += VTopMyTotalVGoldUpEvent;
		GameObject clickBgNode = base.FindChild("Panel/BG", false, true);

		// The early return means the drag handler and EmptyImage below are added only in the
		// scene-room case.
		if (GetGroupId() != 3)
        {
            _room = CustomRoom.CreateRoom<GuiAppearRoom>("AppearRoom");
            _room.ViewType = AppearViewType.All;
            _room.SetImage(base.FindChild<RawImage>("BG_RT", false, true));
            _room.SetTouchArea(clickBgNode);
			return;
        }

		_scene_room = CustomRoom.CreateRoom<GuiSceneRoom>("ShenbingSceneRoom");
		_scene_room.SetImage(base.FindChild<RawImage>("BG_RT", false, true));
		_scene_room.LoadScene("shenbing_scene");

		// Both components are added only when missing, so a repeated init does not stack
		// duplicates on the background node.
		if (clickBgNode.GetComponent<UnityEngine.UI.DragEventHandler>() == null)
		{
			clickBgNode.AddComponent<UnityEngine.UI.DragEventHandler>();
		}

        if (clickBgNode.GetComponent<EmptyImage>() == null)
        {
            clickBgNode.AddComponent<EmptyImage>();
        }
	}

	protected override void OnShow()
	{
		_main_panel = GetRootLogic() as OpeActivityPanel;
		UpdateUI();
	}

	protected override void OnHide()
	{

	}

	protected override void OnTerm()
	{
		base.OnTerm();
		_ope_act_comm_ctrl.model.ChOpeActivityUpEvent -= ChOpeActivityUpEvent;
		_ope_act_comm_ctrl.model.FullServJoinTimesUpEvent -= FullServJoinTimesUpEvent;
		_ope_act_comm_ctrl.model.VoucherToplistUpEvent -= VoucherToplistUpEvent;
		_ope_act_comm_ctrl.model.VTopMyTotalVGoldUpEvent -= VTopMyTotalVGoldUpEvent;

		if (_shenbing_appear != null)
        {
			_shenbing_appear.Destroy(false);
			_shenbing_appear = null;
        }

		if (_room != null)
		{
			_room.Destroy();
			_room = null;
		}

		if (_scene_room)
		{
			_scene_room.Destroy();
			_scene_room = null;
		}
	}

	/// <summary>
	/// Only a change in the item toggle group is handled; it refreshes the preview and the bottom
	/// area for the new selection but leaves the rank list as it is.
	/// </summary>
	protected override void OnChange(string id)
	{
        if(id != "Panel/Toggle")
        {
			return;
        }

        OpeActivityItem ope_item = GetCurSelActItem();

        if(GetGroupId() != 3)
        {
            UpdateRoleUI(ope_item);
        }
		else
        {
            UpdateShenbingUI(ope_item);
        }

        // The dictionary indexer throws if the entry is absent, so this relies on the base entry
        // being present, as UpdateUI checks before building the toggles.
        OpeActivity ope_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];

        UpdateBottomUI(ope_base, ope_item);
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "btn_moreinfo":
                {
					// 30 is also the key SetTopItemData reads from toplist_data to find the
					// player's own rank.
					PluginMM.toplist.ShowToplistCommonPanel(30);
                }
                break;
			case "eucharge_recharge_btn":
				var v = PluginMM.voucher.model;
				v.canshoweuChargePanel(()=>
				{
					PluginMM.voucher.ShowPanel("");
				});
				break;
			case "Panel/btn_jion_fun":
                {
					// The item comes from the button's data, which UpdateBottomUI sets to the
					// first item that still has join times left, or else to the current item.
					OpeActivityItem item = mygui_ext.GetData(_cur_sender) as OpeActivityItem;

					_ope_act_comm_ctrl.model.SendJoin(item.activity_id, item.id, 1);
				}
				break;
			case "nest_uievent0":
				{
					OpeActivityItem item = GetCurSelActItem();
					int equip_id = _ope_act_comm_ctrl.GetRewardEquipId(item);
					EquipBase eb = DB.EquipBaseMap[equip_id];
					// Rewards with sort id 1015 open the equipment tips; any other sort id opens
					// the wing tips and returns.
					bool is_equip_tips = eb.equip_sort_id == 1015;

					if(!is_equip_tips)
                    {
						WingTipView.ShowBagWing(eb, false);
						return;
					}

					EquipTipsPanel.Show(eb);
				}
                break;
			case "reward_preview_btn":
				_ope_act_comm_ctrl.ShowVTopRewardPreviewPanel();
				break;
			case "shengbing_preview":
				{
					// The preview button is shown only for group 3 (see the end of UpdateUI), and
					// the click is checked against the group as well.
					if (GetGroupId() == 3)
					{
						ShenbingPreviewPanel.ShowShenbingPreview();
					}
				}
				break;
			default:
				break;
		}
	}

	void OpeActivityBaseUpEvent()
	{
		UpdateUI();
	}

    void ChOpeActivityUpEvent()
    {
        UpdateUI();
    }

    void FullServJoinTimesUpEvent()
	{
		UpdateUI();
	}

	void VoucherToplistUpEvent()
	{
		UpdateUI();
	}

	/// <summary>
	/// Refreshes only the bottom area. It skips when hidden, when the base data uptime is -1 or
	/// below, or when no base entry exists for the current activity.
	/// </summary>
	void VTopMyTotalVGoldUpEvent()
	{
		bool is_base_uptime_none = !Visible || _ope_act_comm_ctrl.model.ope_act_base_data_uptime <= -1;
		if(is_base_uptime_none)
        {
			return;
        }

		if(!_ope_act_comm_ctrl.model.ope_act_bases_dic.ContainsKey(cur_opeinfo.id))
        {
			return;
		}

		OpeActivity ope_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
		OpeActivityItem item = GetCurSelActItem();
		UpdateBottomUI(ope_base, item);
	}

	private void UpdateUI()
	{
		if(!Visible)
        {
			return;
        }

		if(!_ope_act_comm_ctrl.model.ope_act_bases_dic.ContainsKey(cur_opeinfo.id))
        {
			return;
        }

		OpeActivity ope_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];

		// Must run before GetCurSelActItem, because it rebuilds the toggles from which the
		// selection is read.
		UpdateActivityItemsUI(ope_base);
		OpeActivityItem cur_item = GetCurSelActItem();

		bool is_shengbing = GetGroupId() == 3;
		if (is_shengbing)
		{
			UpdateShenbingUI(cur_item);
		}
		else
		{
			UpdateRoleUI(cur_item);
		}
		UpdateToplist();
		UpdateBottomUI(ope_base, cur_item);

		FindChild("shengbing_preview", is_shengbing, false);
	}

	/// <summary>
	/// Orders items ascending by special_limit_min and returns 0 on ties; List.Sort is not stable,
	/// so tied items may come out in either order.
	/// </summary>
	int _ActItemCmp(OpeActivityItem a, OpeActivityItem b)
	{
		if(a.special_limit_min < b.special_limit_min)
		{
			return -1;
		}
		if(a.special_limit_min > b.special_limit_min)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// For group 3 the grid is hidden and nothing is built. Otherwise only rewards with sort id
	/// 1012 or 1016 are kept, sorted, and at most the first three are shown; with five qualifying
	/// items, GetRange(0, 3) drops the last two.
	/// </summary>
	void UpdateActivityItemsUI(OpeActivity activity_base)
	{
		UnityEngine.UI.List act_grid = base.FindChild<UnityEngine.UI.List>("Panel/Toggle", false, true);
		List<OpeActivityItem> raw_items_base = _ope_act_comm_ctrl.model.GetOpeActivityItems(activity_base.id, false, false, true);

		if(IsShengBin())
        {
			act_grid.gameObject.SetActive(false);
			return;
		}
		act_grid.gameObject.SetActive(true);

		List<KeyValuePair<EquipBase, OpeActivityItem>> kv_item_base_list = new List<KeyValuePair<EquipBase, OpeActivityItem>>();

		foreach(OpeActivityItem act_item_base in raw_items_base)
        {
			KeyValuePair<EquipBase, OpeActivityItem> kv_act_item_base;
			int equip_id = _ope_act_comm_ctrl.GetRewardEquipId(act_item_base);
            EquipBase eb = DB.EquipBaseMap[equip_id];
            if (eb.equip_sort_id == 1012) { }
            else if (eb.equip_sort_id == 1016) { }
            else continue;
            kv_act_item_base = new KeyValuePair<EquipBase, OpeActivityItem>(eb, act_item_base);
			kv_item_base_list.Add(kv_act_item_base);
		}

		// 按 活动 物品 等级排序
		kv_item_base_list.Sort((a, b) => _ActItemCmp(a.Value, b.Value));

		act_grid.UpdateItems(kv_item_base_list.Count > 3 ? kv_item_base_list.GetRange(0, 3) : kv_item_base_list, SetActivityItemData);
	}

	/// <summary>
	/// The item is stored on the row so GetCurSelActItem can read it back from the selected toggle.
	/// </summary>
	void SetActivityItemData(GameObject go_act_item, KeyValuePair<EquipBase, OpeActivityItem> kv_act_item_base)
	{
		OpeActivityItem act_item_base = kv_act_item_base.Value;
		go_act_item.SetData(act_item_base);

		EquipBase eb = kv_act_item_base.Key;
		int equip_id = eb.id;
		mygui_ext.SetRawImage(mygui_ext.FindChild(go_act_item, "pic", false, true), eb.pic_id.ToString());

		mygui_ext.SetSprite(mygui_ext.FindChild(go_act_item, "Circle_bg", false, true), equip_ext.GetCircleBoxPicByQuality(eb.quality));
		// The range label is "5" when min and max are both 5, and "5-10" when min is 5 and max is
		// 10.
		string limit_wave = act_item_base.special_limit_min == act_item_base.special_limit_max ?
			act_item_base.special_limit_min.ToString() : act_item_base.special_limit_min + "-" + act_item_base.special_limit_max;
		mygui_ext.SetText(mygui_ext.FindChild(go_act_item, "tips/Text", false, true), Lang.GetString("VoucherTop_raidinfo_tips1", limit_wave));
	}

	/// <summary>
	/// Builds the player's look with one reward piece swapped in, and touches _room, which exists
	/// only outside group 3.
	/// </summary>
	void UpdateRoleUI(OpeActivityItem act_item_base)
	{
		Character cha = PluginMM.role.model.role;
		_room.RotateY = 0f;
		RoleAppearData app = new RoleAppearData();

		app.prof = (byte)cha.prof;
		app.gender = (byte)cha.gender;

		int equip_id = _ope_act_comm_ctrl.GetRewardEquipId(act_item_base);
		EquipBase equip_base = DB.EquipBaseMap[equip_id];

		bool is_not_huanwu = !PluginMM.ope_act_comm.model.IsVTopHuanwuOpeAct(act_item_base.id);
		// Outside the huanwu case the reward is worn as the wing (the last figure_list entry, so
		// that list must not be empty) next to the player's own weapon. In the huanwu case the
		// reward becomes the weapon with an expiry of int.MaxValue, next to the player's own wing.
		if (is_not_huanwu)
		{
			app.wing_equip_id = equip_base.figure_list[equip_base.figure_list.Length - 1];
			app.weaponid = PluginMM.other_role.model.GetCharacterWeapon(cha.gcid);
			app.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(cha.gcid);
		}
		else
		{
			app.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(cha.gcid);
			app.weaponid = equip_base.id;
			app.weapon_expire = int.MaxValue;
		}

		app.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(cha.gcid);
        app.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(cha.gcid);
        app.hairstyle = PluginMM.other_role.model.GetHairStyle(cha.gcid);
		app.hair_color = PluginMM.other_role.model.GetHairColor(cha.gcid);
		app.cloth_color = PluginMM.other_role.model.GetClothColor(cha.gcid);
		_room.SetCameraAdjust(3f, 0.76f, 1.23f);
		_room.SetAppearData(app);

		GameObject go_clickbg = base.FindChild("Panel/BG", false, true);
		// Adds a Button to the background node only when it has none.
		if (go_clickbg.GetComponent<Button>() == null)
		{
			go_clickbg.AddComponent<Button>();
		}
	}

	void UpdateShenbingUI(OpeActivityItem act_item_base)
	{
		int equip_id = _ope_act_comm_ctrl.GetRewardEquipId(act_item_base);
		EquipBase equip_base = DB.EquipBaseMap[equip_id];
		int shenbing_miji_id = 0;

		// A res_id that does not parse as an int falls back to a fixed id.
		bool is_shenbing_miji = int.TryParse(equip_base.res_id, out shenbing_miji_id);
		if(!is_shenbing_miji)
        {
			shenbing_miji_id = 10023005;
		}
		
		ItemAppearData data = new ItemAppearData();
		data.res_id = shenbing_miji_id;
		data.item_type = 1;
		data.stack_num = 1;
		// Example: 10023005 * 100 + 1 = 1002300501, which fits in int. A parsed id above 21474836
		// would make this unchecked product wrap around.
		data.partical_id = shenbing_miji_id * 100 + 1;

		StartTask("_WaitShenbingRoot", _WaitShenbingRoot(data));
	}

	/// <summary>
	/// Polls the scene until the root object for the player's profession exists, then attaches the
	/// new model under it. It keeps looping for as long as the object never appears.
	/// </summary>
	private System.Collections.IEnumerator _WaitShenbingRoot(ItemAppearData item_appear_data) 
	{
		string shengbing_root_name = GetShenbingRootName();
		GameObject shenbingRoot = _scene_room.FindObject(shengbing_root_name);
		while(shenbingRoot == null)
		{
			yield return 100;
			shenbingRoot = _scene_room.FindObject(shengbing_root_name);
		}

		item_appear_data.model_quality = ObjModelQuality.High;
		if(_shenbing_appear != null)
		{
			_shenbing_appear.Destroy(false);
		}
		_shenbing_appear = ObjUtils.CreateAppear(item_appear_data);

		_shenbing_appear.Init(shenbingRoot, true);
		_shenbing_appear.SetData(item_appear_data, null);
	}

	/// <summary>
	/// Profession 2 maps to "shengbing_fashi"; every other profession maps to "shengbing_zhanshi".
	/// </summary>
	string GetShenbingRootName()
    {
		string shengbing_root_name = "shengbing_zhanshi";

		int prof = PluginMM.role.model.role.prof;
		bool is_prof2 = prof == 2;
		if (is_prof2)
        {
			shengbing_root_name = "shengbing_fashi";
			return shengbing_root_name;
		}

		shengbing_root_name = "shengbing_zhanshi";
		return shengbing_root_name;
	}

	/// <summary>
	/// Rotates the item model around the world Y axis by the horizontal drag rate times -180
	/// degrees. Example: a rate of 0.5 turns it -90 degrees. Nothing happens without a model or its
	/// "part_model" part.
	/// </summary>
	protected override void OnDrag(string id)
	{
		if (id != "nest_uievent0")
		{
			return;
		}

		bool is_shengbing_none = _shenbing_appear == null;
		if(is_shengbing_none)
        {
			return;
        }

		UnityEngine.EventSystems.DragEventData dragData = _cur_event_data.drag_data;

		Vector2 velocity = dragData.GetDeltaDragRate();
		float rotateValue = -velocity.x * 180f;                // 水平旋转

		GameObject dragTarget = _shenbing_appear.GetPartAppear("part_model");
		if (dragTarget == null)
		{
			return;
		}
		dragTarget.transform.Rotate(0f, rotateValue, 0f, Space.World);        // 模型旋转
	}

	void UpdateToplist()
	{
		UnityEngine.UI.List top_itemlist = base.FindChild<UnityEngine.UI.List>("Panel/levelList", false, true);
		List<PackOpeActivity.VoucherTopMember> top_list = _ope_act_comm_ctrl.model.voucher_toplist_list;

		// At most the first ten entries are shown.
		top_itemlist.UpdateItems(top_list.Count > 10 ? top_list.GetRange(0, 10) : top_list, SetTopItemData);
	}

	void SetTopItemData(GameObject go_item, PackOpeActivity.VoucherTopMember top)
	{
		byte toprank2 = top.rank;
		GameObject item_cent = mygui_ext.FindChild(go_item, "tips/Text", false, true);
		// Ranks 1 to 3 show an icon named "d_bang1_" plus the rank; rank 0 and ranks above 3 hide
		// it.
		mygui_ext.SetActive(item_cent, "lihe_rank_icon", toprank2 > 0 && toprank2 <= 3, true);

		bool is_none_toprank = toprank2 <= 0;
		bool is_none_rankbg = is_none_toprank || toprank2 > 3;
		if(!is_none_rankbg)
        {
			mygui_ext.SetSprite(mygui_ext.FindChild(item_cent, "lihe_rank_icon", false, true), "d_bang1_" + toprank2);
		}
		mygui_ext.SetText(item_cent, top.rank.ToString());

		GameObject toplist = mygui_ext.FindChild(go_item, "countText", false, true);
		// An id of 0 marks an empty slot, which gets placeholder text in style 601. A filled slot
		// shows the nick in style 701 when its rank equals the player's own rank from toplist 30,
		// and in style 301 otherwise.
		bool is_top_none = top.id == 0;
		if (is_top_none)
        {
			mygui_ext.SetTextAndStyle(toplist, Lang.GetString("toplist_tip_gstr_1"), (UnityEngine.UI.TextStyleId)601);
		}
		else
		{
			PackToplist.B2C_TOPLIST_GET data = _toplist_ctrl.model.toplist_data[30];
			bool is_name_myself = data.my_rank == top.rank;
			UnityEngine.UI.TextStyleId textid = (!is_name_myself) ? ((UnityEngine.UI.TextStyleId)301) : ((UnityEngine.UI.TextStyleId)701);
			mygui_ext.SetTextAndStyle(toplist, top.nick, textid);
		}

		int? old_rank = top.oldrank;
		// A null oldrank becomes 999, which, like an unchanged rank, hides the rank-change flag.
		int prev_rank = old_rank != null ? old_rank.GetValueOrDefault() : 999;
		bool is_rank_same = prev_rank == 999 || top.oldrank == toprank2;

		GameObject rank_flag = mygui_ext.FindChild(item_cent, "rank_up", false, true);
		if (is_rank_same)
		{
			rank_flag.SetActive(false);
			return;
		}

		// Example: previous rank 3, now 5 shows down; previous 5, now 3 shows up; previous 0 shows
		// up for any current rank.
		bool is_rank_down = prev_rank != 0 && toprank2 >= prev_rank;
		mygui_ext.SetSpriteAndActive(rank_flag, is_rank_down ? "top_rank_down" : "top_rank_up");
	}

	void UpdateBottomUI(OpeActivity act_base, OpeActivityItem act_item_base)
	{
		// Server time in whole seconds, the same unit as c__voucher_etime.
		int now = (int)(TimeUtils.GetServerTimeMs() / 1000L);

		KeyValuePair<int, int> empty_top = _ope_act_comm_ctrl.model.GetLowestEmptyTop(act_base);

		string tip_key = GetGroupId() == 3 ? "voucher_toplist_self" : "voucher_toplist_top10_tip";
		string strcountdown_text = Lang.GetString(tip_key, 10);

		bool is_not_personal_top_show_panel = !PluginMM.ope_act_comm.model.IsVTopHuanwuOpeAct(act_base.id);
		if (is_not_personal_top_show_panel)
		{
			// Outside the huanwu case this tip replaces the group-based one.
			strcountdown_text = Lang.GetString("vtop_act_top10_tip", 10);
		}

		// The empty-slot tip is appended only when Key is positive and more than 10 seconds
		// remain. Example with etime 1000: at now 985 it shows, since 990 > 985; at now 995 it is
		// dropped.
		bool no_empty_top_tip = empty_top.Key <= 0 || act_item_base.c__voucher_etime - 10 <= now;
		if(!no_empty_top_tip)
        {
			strcountdown_text += "\n" + Lang.GetString("vtop_act_top_tip1", empty_top.Value.ToString(), empty_top.Key.ToString());
		}

		// At etime or later the text gets the finished prefix, and countdown0 below is hidden.
		bool not_act_over_time = act_item_base.c__voucher_etime > now;
		if (!not_act_over_time)
		{
			strcountdown_text = Lang.GetString("act_finished") + ": " + strcountdown_text;
		}

		mygui_ext.SetText(FindChild("Panel/countText_time", false, true), strcountdown_text);

		GameObject countdown0 = base.FindChild("Panel/Layout_bottom/loopbarrel_1_1/countdown0", false, true);
		countdown0.SetActive(not_act_over_time);
		mygui_ext.SetDynText(mygui_ext.FindChild<UnityEngine.UI.Text>(countdown0, "countTime", false, true), new mygui2.GetDynTextHandler(GetCountdownText), act_item_base.c__voucher_etime, 1f);

		// The recharge button stays visible through the end second itself (>=), one second longer
		// than the countdown (>).
		base.FindChild("eucharge_recharge_btn", false, true).SetActive(act_item_base.c__voucher_etime >= now);

		GameObject go_jion_fun = base.FindChild("Panel/btn_jion_fun", false, true);
		go_jion_fun.SetData(act_item_base);

		// The join area stays hidden until at least 10 seconds after the end. Example with etime
		// 1000: hidden at 1009, processed from 1010. The early return also leaves the red dot
		// below untouched.
		bool is_not_act_tmie = act_item_base.c__voucher_etime + 10 <= now;
		if(!is_not_act_tmie)
        {
			go_jion_fun.SetActive(false);
			return;
		}

		Character _gamecharacter = PluginMM.role.model.role;
		bool is_join = false;

		// Only a player who has an entry in voucher_toplist_dic gets the button.
		if (!_ope_act_comm_ctrl.model.voucher_toplist_dic.ContainsKey(_gamecharacter.player_id))
		{
			go_jion_fun.SetActive(false);
		}
		else
		{
			go_jion_fun.SetActive(true);

			List<OpeActivityItem> act_list = _ope_act_comm_ctrl.model.GetOpeActivityItems(act_item_base.activity_id, false, false, true);
			OpeActivityItem join_item = null;

			// The first item with positive join times becomes the join target. Its data replaces
			// the current item on the button, so OnClick sends the join for it.
			foreach(OpeActivityItem item in act_list)
            {
				int enjoin_times = _ope_act_comm_ctrl.GetEnJoinTimes(item.id);
				if(enjoin_times <= 0)
                {
					continue;
                }

				is_join = true;
				join_item = item;
				break;
			}

			Button btn_join = go_jion_fun.GetComponent<Button>();
			if (is_join)
			{
				btn_join.interactable = true;
				mygui_ext.SetText(go_jion_fun, Lang.GetString("vtop_act_join"));
				go_jion_fun.SetData(join_item);
			}
			else
			{
				// With no join times left, the button is disabled and reads as joined if any item
				// has join_times above 0 in ch_act_items_dic.
				bool is_joined = false;

				foreach(OpeActivityItem item in act_list)
				{
					if(!_ope_act_comm_ctrl.model.ch_act_items_dic.ContainsKey(item.id))
					{
						continue;
					}
					PackOpeActivity.ChOpeActivityItem ch = _ope_act_comm_ctrl.model.ch_act_items_dic[item.id];
					if(ch.join_times <= 0)
					{
						continue;
					}

					is_joined = true;
					break;
				}

				mygui_ext.SetText(go_jion_fun, is_joined ? Lang.GetString("act_joined") : Lang.GetString("vtop_act_join"));
				btn_join.interactable = false;
			}
		}

		// The red dot is set only when a join is available and removed otherwise, including when
		// the player has no toplist entry.
		if (is_join)
		{
			mygui2.UILogic.AddFlag("voucher_charge", FlagType.RedDot);
		}
		else
		{
			mygui2.UILogic.RemoveFlag("voucher_charge");
		}
	}

	// 获取倒计时
    static string GetCountdownText(object text, object data)
    {
        // data is the end time that UpdateBottomUI passes to SetDynText.
        int leftTargetTime = System.Convert.ToInt32(data); //目标结束时间（秒）
        int leftTime = leftTargetTime - (int)(TimeUtils.GetServerTimeMs() / 1000L);//剩余秒数

        if (leftTime > 0)
        {
            return TimeUtils.Format_Time_By_Seconds(leftTime, true);
        }

        // On the first call after expiry, the countdown's parent is hidden and the finished prefix
        // is added to the nearby countText, unless that text is empty or already holds it. Later
        // calls skip this because the parent is no longer active.
        GameObject asGo = ((Component)text).gameObject.transform.parent.gameObject;
        if (ugui_ext.IsActive(asGo))
        {
            asGo.SetActive(false);

            GameObject countText = mygui_ext.FindChild(asGo.transform.parent.gameObject, "countText", false, true);
            string strText = mygui_ext.GetText(countText);
            string finishedTip = Lang.GetString("act_finished");
            bool setZero = string.IsNullOrEmpty(strText) ? true : strText.IndexOf(finishedTip) != -1;

            if (!setZero)
            {
                mygui_ext.SetText(countText, finishedTip + ": " + strText);
            }
        }

        return Lang.GetString("fire_global_end");
    }

	/// <summary>
	/// Outside group 3 the item comes from the first selected toggle, or is null with an error log
	/// when none is selected. In group 3 it is the first activity item, so that list must not be
	/// empty.
	/// </summary>
	private OpeActivityItem GetCurSelActItem()
	{
		OpeActivityItem act_item_base;
		if (!IsShengBin())
		{
			UnityEngine.UI.Toggle cur_sel_go = base.FindChild<UnityEngine.UI.ToggleGroup>("Panel/Toggle", false, true).GetFirstSelected();
			bool is_not_item = cur_sel_go == null;
			if (is_not_item)
			{
				Log.LogError("未找到选中的活动项", new object[0]);
				act_item_base = null;
			}
			else
			{
				act_item_base = mygui_ext.GetData(cur_sel_go) as OpeActivityItem;
			}
		}
		else
		{
			OpeActivity ope_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
			List<OpeActivityItem> items_list = _ope_act_comm_ctrl.model.GetOpeActivityItems(ope_base.id, false, false, true);

			act_item_base = items_list[0];
        }
		
		return act_item_base;
	}
	
	/// <summary>
	/// Reads the group from the root logic as VTopActPanel; with "as", a root of another type gives
	/// null here.
	/// </summary>
	private int GetGroupId()
	{
		VTopActPanel p = GetRootLogic() as VTopActPanel;
		return p.ope_act_group_id;
	}

	/// <summary>
	/// Gives the same answer as GetGroupId() == 3.
	/// </summary>
	private bool IsShengBin()
	{
		VTopActPanel p = GetRootLogic() as VTopActPanel;
		int id = p.ope_act_group_id;
		bool is_ceremonial_activity = id == 3;

		return is_ceremonial_activity;
	}
	
	/// <summary>
	/// Group 2 maps to the wing menu and group 3 to the shenbing menu; any other group logs an
	/// error and falls back to the wing menu.
	/// </summary>
	public string GetTopMenuTypeID()
	{
		string typeID = "";
		int groupID = GetGroupId();
		int errID = groupID;
		switch(errID)
		{
			case 2:
				{
					typeID = MainUIUtils.GetMenu2FlagId(TopMenuType2.vtop_wing);
				}
				break;
			case 3:
				{
					typeID = MainUIUtils.GetMenu2FlagId(TopMenuType2.vtop_shenbing);
				}
				break;
			default:
				{
					Log.LogError("未支持的组界面ID: ", new object[]{
						groupID
					});
					typeID = MainUIUtils.GetMenu2FlagId(TopMenuType2.vtop_wing);
				}
				break;
		}
		return typeID;
	}


    /// <summary>
    /// While visible, any flag in the list sets the red dot on this group's top menu, and a null or
    /// empty list removes it.
    /// </summary>
    protected override void ModifyFlags(List<FlagInfo> list)
    {
        if (!Visible) return;
		string id = GetTopMenuTypeID();
        if (list != null && list.Count > 0)
        {
            UILogic.AddFlag(id, FlagType.RedDot);
        }
        else
        {
            UILogic.RemoveFlag(id);
        }
	}
}
