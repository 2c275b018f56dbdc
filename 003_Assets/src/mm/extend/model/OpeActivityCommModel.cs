/*
 * Handles server replies for operational activities: join results, full-server join counts, the
 * activity menu list, the voucher ranking and the player's own voucher total, plus requests for
 * menus and rankings. Each Send method passes back the last_updated stamp kept from the matching
 * reply, and each Recv method stores the new stamp. Receivers rebuild their shared collections
 * from scratch before raising their update event, so listeners always read the fresh state. The
 * voucher ranking is also padded to 50 rows and handed to the general toplist model.
 */
using System;
using System.Collections.Generic;

/**
 * 运营活动通用子模块
 */
partial class OpeActivityCommModel : Model
{
	private void RecvJoinFinish(object obj) {
		PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_ACTIVITY data = obj as PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_ACTIVITY;
		List<entity.EquipItem> l_equip_items = null;
		bool? is_lianjin = data.is_lianjin;
		bool need_show;

		// A null is_lianjin counts as not true here, so the tip shows for it too.
		if (is_lianjin != true)
		{
			BaseMM.notice.ShowTip(Lang.GetString("LANG_KEY_PLACEHOLDER"), false, false);
		}

		need_show = data != null && data.rand_rewarded_equips != null;
		// On the first join of an is_lianjin activity, the reward panel stays hidden even when
		// equips came back.
		if (need_show && data.is_lianjin == true && data.join_times == 1)
		{
			need_show = false;
		}

		if (need_show)
		{
			l_equip_items = EquipUtils.EquipsHtArr2EquipItems(data.rand_rewarded_equips, null);
			CommonRewardPanel.ShowRewardPanel(
				Lang.GetString("034909"),
				l_equip_items,
				Lang.GetString("019526"),
				Lang.GetString("019789"),
				true,
				null,
				true
			);
			// Returning here means OpeActJoinFinishEvent is not raised when the reward panel is
			// shown.
			return;
		}

		if (OpeActJoinFinishEvent != null)
		{
			OpeActJoinFinishEvent(data);
		}
	}

	private void RecvFullServJoinedTimes(object obj)
	{
		PackOpeActivity.B2C_OPE_ACTIVITY_FULLSERV data = obj as PackOpeActivity.B2C_OPE_ACTIVITY_FULLSERV;
		_full_serv_joined_times_uptime = data.last_updated;

        // Cleared first so the dictionary mirrors only this reply; Add throws if the reply repeats
        // an activity_item_id.
        full_serv_joined_times_dic.Clear();

        foreach (PackOpeActivity.FullServActTimes fs_joined in data.arr_fullserv_act_times)
        {
			full_serv_joined_times_dic.Add(fs_joined.activity_item_id, fs_joined);
        }

		if (FullServJoinTimesUpEvent != null)
            FullServJoinTimesUpEvent();
	}

	public void SendGetOpeActMenus()
	{
		PackOpeActivity.C2B_OPE_ACTIVITY_MENUS_GET req = new PackOpeActivity.C2B_OPE_ACTIVITY_MENUS_GET();
		// Sends the stamp stored by RecvOpeActMenus.
		req.last_updated = _ope_act_menus_uptime;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_MENUS_GET, req);
	}

	private void RecvOpeActMenus(object obj) 
	{
		PackOpeActivity.B2C_OPE_ACTIVITY_MENUS_GET data = obj as PackOpeActivity.B2C_OPE_ACTIVITY_MENUS_GET;
		List<OpeActivityMenu> l = new List<OpeActivityMenu>();
		int idx;
		int time = TimeUtils.GetServerTimeSec();
		bool b_wish_tree_exsit;

		_ope_act_menus_uptime = data.last_updated;

		OpeActivityModel m = PluginMM.opeActivity.model;
		CsvDataCache<int, entity.OpeActiveBase> opeact_cache = DB.OpeActiveBaseMap;
		b_wish_tree_exsit = false;
		foreach (PackOpeActivity.OpeActivityMenu ah in data.arr_ope_act_menu)
		{
			// The probe carries only id, so IndexOf finds an existing menu through
			// OpeActivityMenu's own equality. A match is reused and updated in place, keeping any
			// state the old object held.
			OpeActivityMenu om = new OpeActivityMenu();
			om.id = ah.id;
			idx = ope_act_menus.IndexOf(om);
			if (idx > -1)
			{
				om = ope_act_menus[idx];
			}
			ConvertUtils.CopyProbufFields<PackOpeActivity.OpeActivityMenu, OpeActivityMenu>(ah, om);
			l.Add(om);

			int opeBaseid = m.getopeBaseid(om.id);
			// The table title replaces the server title only when the table has a row and its
			// title is not blank.
			if (opeact_cache.HasKey(opeBaseid) && !string.IsNullOrEmpty(opeact_cache[opeBaseid].title.Trim()))
			{
				om.title = opeact_cache[opeBaseid].title;
			}

			// 愿望树活动进行中但还没有愿望树数据
			if (ah.panel_type_id == entity.OpeActiveDefs.OPE_ACT_CLIENT_STYLE_ID_WISHING_TREE && ah.etime > time && PluginMM.wish_tree.model.wish_tree_data == null)
				b_wish_tree_exsit = true;
		}
		l.Sort(OpeActMenuCmp);
		// Menus missing from this reply are dropped because the whole list is replaced.
		ope_act_menus = l;

		PluginMM.opeActivity.model.updateRedFlag();

		if (OpeActMenusUpEvent != null)
			OpeActMenusUpEvent();

		if (b_wish_tree_exsit) PluginMM.wish_tree.model.SendGetWishTreeInfo();
	}

	/// <summary>
	/// Orders by order_by ascending; ties return 0, and List.Sort does not keep their input order.
	/// </summary>
	private int OpeActMenuCmp(OpeActivityMenu a, OpeActivityMenu b)
	{
		int ret = 0;

		if (a.order_by < b.order_by)
			return -1;

		if (a.order_by > b.order_by)
			return 1;

		return ret;
	}

	public void SendGetVoucherToplist()
	{
		PackOpeActivity.C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET req = new PackOpeActivity.C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET();
		req.last_updated = _voucher_toplist_uptime;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET, req);
	}

	/// <summary>
	/// Orders by rank ascending, so the padding loop can walk the server list in step with slot
	/// numbers.
	/// </summary>
	private int VoucherToplistCmp(PackOpeActivity.VoucherTopMember a, PackOpeActivity.VoucherTopMember b)
	{
		int ret = 0;

		if (a.rank < b.rank)
			return -1;

		if (a.rank > b.rank)
			return 1;

		return ret;
	}

	private void RecvVoucherToplist(object obj)
	{
		PackOpeActivity.B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET data = obj as PackOpeActivity.B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET;
		int my_rank = 0;

		voucher_toplist_dic.Clear();
		_voucher_toplist_uptime = data.last_updated;
		voucher_toplist_list.Clear();

		int my_id = PluginMM.role.model.role.id;
		PackOpeActivity.VoucherTopMember vtop_mem = null;
		PackToplist.B2C_TOPLIST_GET rsp = new PackToplist.B2C_TOPLIST_GET();
		List<PackToplist.ToplistMember> l_list = new List<PackToplist.ToplistMember>();
		PackToplist.ToplistMember list_mem = null;

		/****** toplist -->******/
		rsp.my_rank = my_rank;
		rsp.next_up_time = 0;
		rsp.sort_id = entity.ToplistDefs.TOPLIST_SORT_ID_VOUCHER;
		rsp.toplist = l_list;
		rsp.start_rank = 0;
		rsp.num = l_list.Count;

		RoleAppearData role_data = PluginMM.mainRole.GetMainRoleData().appear as RoleAppearData;

		// 排行榜固定50名，空缺的名次补占位成员
		int i = 0;
		List<PackOpeActivity.VoucherTopMember> ds = data.voucher_toplist;
		SortUtils.InsertionSort(ds, VoucherToplistCmp);
		// Slot cnt wants rank cnt+1; i only advances when the next server entry has that rank. For
		// ranks 1 and 3: slot 1 takes rank 1, slot 2 becomes a placeholder, slot 3 takes rank 3.
		for (int cnt = 0; cnt < 50; cnt++)
		{
			vtop_mem = (ds != null && i < ds.Count) ? ds[i] : null;
			if (vtop_mem == null || vtop_mem.rank != cnt + 1)
			{
				vtop_mem = new PackOpeActivity.VoucherTopMember();
				// Placeholders have id 0 and oldrank 999 and are kept out of voucher_toplist_dic.
				vtop_mem.rank = (byte)(cnt + 1);
				vtop_mem.id = 0;
				vtop_mem.nick = "";
				vtop_mem.gang_title = "";
				vtop_mem.gang_type = 0;
				vtop_mem.level = 0;
				vtop_mem.prof = 0;
				vtop_mem.pid = 0;
				vtop_mem.total_gold = 0;
				vtop_mem.oldrank = 999;
				voucher_toplist_list.Add(vtop_mem);
			}
			else
			{
				// Keyed by pid; a repeated pid makes Add throw.
				voucher_toplist_dic.Add(vtop_mem.pid, vtop_mem);

				// my_rank stays 0 when the player is not among the real entries.
				if (vtop_mem.id == my_id)
					my_rank = vtop_mem.rank;

				voucher_toplist_list.Add(vtop_mem);
				i++;
			}

			list_mem = new PackToplist.ToplistMember();
			list_mem.ch_nick = vtop_mem.nick;
			// Placeholder rows get gcid 0 instead of one built from the area and id.
			list_mem.gcid = (ulong)(vtop_mem.id > 0 ? ObjUtils.GetGcid(role_data.area_id, vtop_mem.id) : 0);
			list_mem.gang_title = vtop_mem.gang_title;
			list_mem.gang_type = vtop_mem.gang_type;
			list_mem.level = (short)vtop_mem.level;
			list_mem.prof = (byte)vtop_mem.prof;
			list_mem.rank = vtop_mem.rank;
			// C#端无optional属性，这里使用无效值999
			list_mem.oldrank = vtop_mem.oldrank.HasValue ? vtop_mem.oldrank.Value : 999;
			list_mem.gang_badge_id = vtop_mem.gang_badge_id;
			l_list.Add(list_mem);
		}

		SortUtils.InsertionSort(voucher_toplist_list, VoucherToplistCmp);

		// Always 50, one row per slot.
		rsp.total_num = l_list.Count;
		rsp.my_rank = my_rank;
		PluginMM.toplist.model.SetToplistData(rsp);
		/****** toplist <--******/

		if (VoucherToplistUpEvent != null)
			VoucherToplistUpEvent();
	}

	private void RecvVTopMyTotalGold(object obj)
	{
		PackOpeActivity.B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD data = obj as PackOpeActivity.B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD;

		// Stored before the event so handlers read the new total.
		vtop_my_total_vgold = data.vtop_my_total;

		if (VTopMyTotalVGoldUpEvent == null)
			return;

		VTopMyTotalVGoldUpEvent();
	}

	public void SendGetConsumeToplist()
	{
		PackOpeActivity.C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET req = new PackOpeActivity.C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET();
		// Sends the stored consume-toplist stamp.
		req.last_updated = _consume_toplist_uptime;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET, req);
	}
}
