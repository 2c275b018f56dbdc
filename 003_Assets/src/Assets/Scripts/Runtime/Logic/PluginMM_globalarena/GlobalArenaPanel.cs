/*
 * Drives a cross-server arena screen: a list of opponents, 3D models of them drawn into a RawImage
 * through a shared room, and the player's score, rank, attempt count and honour. OnInit sets up
 * the money bar, list and room and subscribes updateview to the arena model's update event; OnTerm
 * unsubscribes and destroys the room. updateview fills the list first, then UpdateRoom reads each
 * item's attached data to place models, and updateMyCounter writes the summary texts. Fight,
 * refresh and buy actions go through OnClick, and dragging an item turns its model.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class globalarenamainPanel : MyPanel2 
{
	MoneyBarLogic _moneybar;
	RawImage m_room_img;
	List m_role_list;
	GuiMultiAppearRoom m_room;
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		_moneybar = new MoneyBarLogic(this);
		_moneybar.MoneyMask=MoneyMask.Silver|MoneyMask.Gold;
		// The room renders into this image, so UpdateRoom converts list anchor positions into this
		// rect's space.
		m_room_img = this.FindChild<RawImage>("room",false,true);
		m_role_list = this.FindChild<List>("list",false,true);
		m_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>("auction");
		m_room.SetImage(m_room_img);
		m_room.SetCameraOrtho(2,0.1f,20);
		// Updates that arrive while the panel is hidden are dropped by updateview's Visible guard,
		// which is why OnShow refreshes again.
		PluginMM.globalarena.model.OnArenaInfoUpdate += updateview;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		// Unsubscribing before the room is destroyed keeps a late update from reaching a torn-down
		// panel.
		PluginMM.globalarena.model.OnArenaInfoUpdate -= updateview;
		if (m_room != null)
		{
			m_room.Destroy();
		}
		m_room_img = null;
		m_role_list = null;
		m_room = null;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		updateview();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override bool OnPressBack()
	{
		// Back is routed to the same leave action as BTN_BACKTOWILD.
		PluginMM.scene.CurrentBehavior.OnClickLeave();
		return false;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void updateview()
	{
		if (!Visible)
			return;
		globalArenaModel model = PluginMM.globalarena.model;
		// The list is emptied before the null check, so missing arena data leaves an empty list.
		m_role_list.RemoveAllItems(false);
		this.FindChild("",false,true).SetText(Lang.GetString(""));
		bool visib = model.my_arenainfo != null && model.target_arenalist != null;
		if (!visib)
			return;
		// UpdateItems calls udpatemember for each opponent, which attaches the data that
		// UpdateRoom and OnClick read back later, so it must run before UpdateRoom.
		m_role_list.UpdateItems(model.target_arenalist, udpatemember, 0);
		UpdateRoom();
		// This runs only after the null check above, because it reads my_arenainfo without
		// checking it.
		updateMyCounter ();
		// Red flag 7 is cleared when the log is opened in OnClick, which removes this dot on the
		// next refresh.
		if (PluginMM.redflag.model.IsHasRedFlag(7))
		{
			UILogic.AddFlag ("global_reward_flag", FlagType.RedDot, null, true, -17f, -17f);
		}
		else
		{
			UILogic.RemoveFlag("global_reward_flag");
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void updateMyCounter()
	{
		if (!Visible)
			return;
		globalArenaModel model = PluginMM.globalarena.model;
		GameObject top = this.FindChild("history_mask",false,true);
		PackCounters.counter _counter = PluginMM.counter.GetCounter(54);
		GameObject curNode = mygui_ext.FindChild(top,"score_value",false,true);
		curNode.SetText(Lang.GetString("global_arena.main.rank",model.my_arenainfo.score,model.my_arenainfo.rank));
		GameObject itemnode = mygui_ext.FindChild(top,"node_refresh",false,true);
		// Shows remaining attempts over the stored total, e.g. now_storeup_count 5 and count 2
		// gives "3/5".
		itemnode.SetText(Lang.GetString("global_arena.main.nodename_refresh", (_counter.now_storeup_count - _counter.count) + "/" + _counter.now_storeup_count));
		GameObject totalNode = mygui_ext.FindChild(top,"title_HonorGet",false,true);
		totalNode.SetText(Lang.GetString("global_arena.main.total_honour",model.total_honour));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void udpatemember(GameObject item,PackGlobalArena.global_arena info)
	{
		// The fight button carries the opponent so OnClick can read its id from _cur_sender.
		item.FindChild("btn_fight",false,true).SetData(info);
		globalArenaModel model = PluginMM.globalarena.model;
		// Honour preview from the score gap, e.g. opponent 1200, self 1000, score_radius 0.05,
		// score_base 20 gives 200*0.05+20 = 30; the clamp keeps results in 10..50.
		int delta = Mathf.RoundToInt((info.score-model.my_arenainfo.score)*model.score_radius+model.score_base);
		delta = Mathf.Clamp(delta,10,50);
		GameObject dummy = item.FindChild("before",false,true);
		dummy.FindChild("str_level",false,true).SetTextByArgs(info.ch_detail.fight_capacity.ToString());
		// The item root carries the same data for UpdateRoom and OnDrag.
		item.SetData(info);
		dummy.FindChild("name",false,true).SetText(info.ch_detail.nick+" Lv"+info.ch_detail.level);
		dummy.FindChild("t_honour",false,true).SetText(Lang.GetString("tos.config.global_arena.global_arena_type[1].title_HonorGet",delta));
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateRoom()
	{
		// Layouts are rebuilt first so each item's stand anchor has its final position before it
		// is mapped into the room image.
		m_role_list.RebuildSelfLayout(true);
		m_room_img.RebuildSelfLayout(true);
		RectTransform room_rt = (m_room_img.transform) as RectTransform;
		for (int i = 0; i < m_role_list.ItemCount;i++)
		{
			GameObject root = m_role_list.GetItem(i);
			PackGlobalArena.global_arena battleinfo = mygui_ext.GetData(root) as PackGlobalArena.global_arena;
			// Keys follow list order, matching the index OnDrag derives from the sibling index.
			string displayKey = "mrole" + i;
			// A gcid of 0 marks an empty slot; its model is cleared so a model left from an
			// earlier refresh does not stay on screen.
			bool data_valid = battleinfo.ch_detail.gcid != 0;
			if (data_valid)
			{
				GameObject viewStub = mygui_ext.FindChild(root, "lef_stand", false, true);
				Transform rt = viewStub.transform;
				Vector3 pos = TransformUtils.CalculatePos2(rt, Vector3.zero, room_rt);
				var view = TransformUtils.GetViewPos(room_rt, pos);
				var role_appear = new RoleAppearData();
				// Nullable appearance fields fall back to 0.
				role_appear.hairstyle = (int)(battleinfo.ch_detail.hairstyle ?? 0);
				role_appear.hair_color = (int)(battleinfo.ch_detail.hair_color ?? 0);
				role_appear.weaponid = battleinfo.ch_detail.wuqi_eid;
				role_appear.weapon_expire = (int)battleinfo.ch_detail.qihun_wuqi;
				role_appear.wing_equip_id = battleinfo.ch_detail.wing_base_id;
				role_appear.prof = battleinfo.ch_detail.prof;
				role_appear.gender = battleinfo.ch_detail.gender;
				role_appear.cloth_color=(int)(battleinfo.ch_detail.cloth_color ?? 0);
				role_appear.partical_expire = (int)battleinfo.ch_detail.qihun_yifu;
				role_appear.avatar_id = battleinfo.ch_detail.yifu_avatar_eid;
				m_room.SetAppearPos(displayKey, view, Vector3.zero, 10, 0f, false);
				m_room.SetAppearData(displayKey, role_appear, 1f);
			}
			else
			{
				m_room.ClearAppear(displayKey);
			}
		}
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void buyNum()
	{
		int itime_id=21010098;
		entity.ShopEquip shop_equip = PluginMM.shop.model.GetShopEquipByid(3, itime_id);
		entity.EquipBase equip_base = DB.EquipBaseMap[itime_id];
		entity.ChShopBuyCntObj tlimit = PluginMM.shop.model.GetItemShopinfoByid(3, shop_equip.id);
		int result = ShopUtils.showCommonBuy(shop_equip, equip_base, tlimit, 0);
		if (result == 1)
		{
			BaseMM.notice.ShowTip(Lang.GetString("common.no_enough_coin"));
			return;
		}
		else if (result == 2)
		{
			BaseMM.notice.ShowTip(Lang.GetString("common.no_enough_coin"));
			return;
		}
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if(id==UIControlID.BTN_REFRESH)
		{
			// Refresh requests are rate limited under their own key; when refused, the tip shows
			// the seconds left.
			if (TimeUtils.CheckFreq("refresh_global_archer", 10000))
			{
				PluginMM.globalarena.model.SendRefresh();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("common.wait_to_retry", TimeUtils.CheckFreq_LastWaitTimeSec));
			}
			return;
		}
		if(id==UIControlID.BTN_CHANGESHOP)
		{
			buyNum();
			return;
		}
		if(id==UIControlID.BTN_BACKTOWILD)
		{
			PluginMM.scene.CurrentBehavior.OnClickLeave();
			return;
		}
		
		if (id == "btn_log")
		{
			PluginMM.globalarena.showLogpanel ();
			// Opening the log clears the flag that drives the reward dot in updateview.
			PluginMM.redflag.model.DelRedFlag(7, false);
			return;
		}

		if (id == "btn_ranking")  //同行榜
		{
			PluginMM.toplist.ShowToplistCommonPanel (101);
			return;
		}
		
		if (id == "btn_rule")  //奖励规则
		{
			PluginMM.toplist.ShowItemlistRewardPanel (101, Lang.GetString ("global_arena.ui.rule"));
			return;
		}

		if (id == "btn_fight")      //开始战斗
		{
			if (TimeUtils.CheckFreq ("global_log", 1000))
			{
				PackCounters.counter  _counter = PluginMM.counter.GetCounter(54);
				// With no attempts left (stored total not above used count) the buy dialog opens
				// instead of a fight request.
				if(_counter.now_storeup_count <= _counter.count)
				{
					buyNum();
				}
				else
				{
					PackGlobalArena.global_arena info = mygui_ext.GetData(_cur_sender) as PackGlobalArena.global_arena;
					PluginMM.globalarena.model.SendFightstart(info.id);
				}
			}
			else
			{
				// A click refused by the rate limit shows a locked-function tip rather than a wait
				// time.
				BaseMM.notice.ShowTip (Lang.GetString ("common.function_is_locked"));
			}
			return;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnDrag(string id)
	{
		PackGlobalArena.global_arena info = mygui_ext.FindData<PackGlobalArena.global_arena>(_cur_sender);
		bool visib = info != null;
		if(!visib)
			return;
		// Subtracts one from the sibling index to rebuild the same "mrole" key UpdateRoom used for
		// this item.
		int index = _cur_sender.transform.GetSiblingIndex() - 1;
		string obj_name = "mrole" + index;

		UnityEngine.EventSystems.DragEventData data = _cur_event_data.drag_data;
		Vector2 dt = data.GetDeltaDragRate();
		// Horizontal drag rate is scaled to degrees, e.g. dt.x 0.5 gives -90.
		float angle=-dt.x*180;
		m_room.SetAppearPos_RotateY(obj_name, angle);
	}
}
