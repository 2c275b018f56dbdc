/*
 * Holds the client's wish tree state and exchanges it with the server. Startup registers handlers
 * for four server replies, each matching a Send method: info, wish, cancel wish and fetch reward.
 * The info reply replaces wish_tree_data wholesale. The other three replies edit that object in
 * place, so an info reply must have arrived first. Updates are announced through
 * WishTreeInfoUpEvent, or through WishingOKEvent for a wish; a restart drops the data until the
 * next info reply.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using entity;

public partial class WishTreeModel : Model
{
	public partial class WishTreeData
	{
		/// <summary>
		/// Server time in seconds when this snapshot was built from a pack.
		/// </summary>
		public int get_wish_tree_data_time;
		public int award_state;
		/// <summary>
		/// One entry per pack.equips pair, with the key as equip_id and the value as stack_num; the
		/// list is empty when the pack has no equips.
		/// </summary>
		public List<EquipItem> wish_equips;
		public int act_etime;
		/// <summary>
		/// Tab lookup by tab_id. A repeated tab_id overwrites the earlier entry here, while the
		/// list keeps both. Callers assign fields through this indexer, so WishingTreeInfo must be
		/// a reference type, and those edits also show in wish_tree_info_list.
		/// </summary>
		public Dictionary<int, WishingTreeInfo> wish_tree_info_dic;
		public List<WishingTreeInfo> wish_tree_info_list;
		public int online_uptime;

		public WishTreeData(PackWishingTree.M2C_WISHING_TREE_INFO pack)
		{
			get_wish_tree_data_time = TimeUtils.GetServerTimeSec();
			award_state = pack.award_state;
			act_etime = pack.end_time;
			// Missing optional pack fields fall back to their defaults (0 for numbers) instead of
			// throwing.
			online_uptime = pack.online_uptime.GetValueOrDefault();
			wish_equips = new List<EquipItem>();
			if (pack.equips != null)
			{
				foreach (System.Collections.DictionaryEntry e in pack.equips)
				{
					EquipItem item = new EquipItem();
					item.equip_id = Convert.ToInt32(e.Key);
					item.stack_num = Convert.ToInt32(e.Value);
					wish_equips.Add(item);
				}
			}
			wish_tree_info_dic = new Dictionary<int, WishingTreeInfo>();
			wish_tree_info_list = new List<WishingTreeInfo>();
			if (pack.info != null)
			{
				foreach (PackWishingTree.WishingTreeInfo p in pack.info)
				{
					WishingTreeInfo info = new WishingTreeInfo();
					info.tab_id = p.tab_id;
					info.equip_id = p.equip_id.GetValueOrDefault();
					info.equip_num = p.equip_num.GetValueOrDefault();
					info.open_time = p.open_time.GetValueOrDefault();
					info.online = p.online.GetValueOrDefault();
					info.need_online = p.need_online;
					wish_tree_info_dic[info.tab_id] = info;
					wish_tree_info_list.Add(info);
				}
			}
			// Orders tabs by ascending tab_id, so display order does not depend on the order the
			// server sent them.
			wish_tree_info_list.Sort(_cmp);
		}

		/// <summary>
		/// Ascending numeric comparison on tab_id. Equal ids give 0, and List.Sort does not keep
		/// their original order.
		/// </summary>
		int _cmp(WishingTreeInfo a, WishingTreeInfo b)
		{
			if (a.tab_id > b.tab_id)
			{
				return 1;
			}
			else if (a.tab_id < b.tab_id)
			{
				return -1;
			}
			return 0;
		}
	}

	public WishTreeControl control;
	public WishTreeData wish_tree_data;

	public event Action WishTreeInfoUpEvent;

	public event Action<int, int> WishingOKEvent;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_WISHING_TREE_INFO, new OpcodeMap.NetPackProbufCallback(RecvWishTreeInfo), typeof(PackWishingTree.M2C_WISHING_TREE_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_WISHING_TREE_WISHING, new OpcodeMap.NetPackProbufCallback(RecvWishingOK), typeof(PackWishingTree.M2C_WISHING_TREE_WISHING));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_WISHING_TREE_CANCLE, new OpcodeMap.NetPackProbufCallback(RecvWishingDelOK), typeof(PackWishingTree.M2C_WISHING_TREE_CANCLE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_WISHING_TREE_AWARD, new OpcodeMap.NetPackProbufCallback(RecvFetchRewardOK), typeof(PackWishingTree.M2C_WISHING_TREE_AWARD));
	}

	public override void OnRestart()
	{
		// Cleared so that stale data from a previous session is not shown; the Recv handlers other
		// than the info reply need it set again.
		wish_tree_data = null;
	}

	public void SendGetWishTreeInfo()
	{
		PackWishingTree.C2M_WISHING_TREE_INFO send_pack = new PackWishingTree.C2M_WISHING_TREE_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WISHING_TREE_INFO, send_pack);
	}

	void RecvWishTreeInfo(object obj)
	{
		PackWishingTree.M2C_WISHING_TREE_INFO m2c_pack = obj as PackWishingTree.M2C_WISHING_TREE_INFO;
		// Each info reply rebuilds the whole snapshot rather than merging into the old one.
		this.wish_tree_data = new WishTreeData(m2c_pack);
		if (this.WishTreeInfoUpEvent != null)
		{
			this.WishTreeInfoUpEvent();
		}
	}

	public void SendWishing(int tab_id, int equip_id)
	{
		PackWishingTree.C2M_WISHING_TREE_WISHING send_pack = new PackWishingTree.C2M_WISHING_TREE_WISHING();
		send_pack.tab_id = tab_id;
		send_pack.equip_id = equip_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WISHING_TREE_WISHING, send_pack);
	}
	void RecvWishingOK(object obj)
	{
		PackWishingTree.M2C_WISHING_TREE_WISHING m2c_pack = obj as PackWishingTree.M2C_WISHING_TREE_WISHING;
		// The wished count comes from the locally held wish_equips entry with the reply's
		// equip_id, not from the reply itself.
		int equip_num = this.wish_tree_data.wish_equips.Find(x => x.equip_id == m2c_pack.equip_id).stack_num;
		// The reply's tab_id must already exist in the dictionary, or the indexer throws
		// KeyNotFoundException.
		this.wish_tree_data.wish_tree_info_dic[m2c_pack.tab_id].equip_id = m2c_pack.equip_id;
		this.wish_tree_data.wish_tree_info_dic[m2c_pack.tab_id].equip_num = equip_num;
		BaseMM.notice.ShowTip(Lang.GetString("__WISH_TREE_SEND_SUCC_WISH"));
		if (this.WishingOKEvent != null)
		{
			this.WishingOKEvent(m2c_pack.equip_id, m2c_pack.tab_id);
		}
	}

	public void SendWishDel(int tab_id)
	{
		PackWishingTree.C2M_WISHING_TREE_CANCLE send_pack = new PackWishingTree.C2M_WISHING_TREE_CANCLE();
		send_pack.tab_id = tab_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WISHING_TREE_CANCLE, send_pack);
	}
	void RecvWishingDelOK(object obj)
	{
		PackWishingTree.M2C_WISHING_TREE_CANCLE m2c_pack = obj as PackWishingTree.M2C_WISHING_TREE_CANCLE;
		// Cancelling resets the tab to equip_id 0 and equip_num 0, the same values a tab gets when
		// the pack omits them.
		this.wish_tree_data.wish_tree_info_dic[m2c_pack.tab_id].equip_id = 0;
		this.wish_tree_data.wish_tree_info_dic[m2c_pack.tab_id].equip_num = 0;
		BaseMM.notice.ShowTip(Lang.GetString("__WISH_TREE_DELETE_RESET_WISH"));
		if (this.WishTreeInfoUpEvent != null)
		{
			this.WishTreeInfoUpEvent();
		}
	}

	public void SendFetchReward()
	{
		PackWishingTree.C2M_WISHING_TREE_AWARD send_pack = new PackWishingTree.C2M_WISHING_TREE_AWARD();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WISHING_TREE_AWARD, send_pack);
	}
	void RecvFetchRewardOK(object obj)
	{
		PackWishingTree.M2C_WISHING_TREE_AWARD m2c_pack = obj as PackWishingTree.M2C_WISHING_TREE_AWARD;
		int cur_ts = TimeUtils.GetServerTimeSec();
		// The new state depends on whether the activity has ended. With act_etime 1000 and a
		// current time of 1200, it becomes 2; at 1000 or earlier, it is reset to 0.
		this.wish_tree_data.award_state = (this.wish_tree_data.act_etime < cur_ts ? 2 : 0);
		BaseMM.notice.ShowTip(Lang.GetString("__WISH_TREE_FETCH_REWARD_OK"));
		if (this.WishTreeInfoUpEvent != null)
		{
			this.WishTreeInfoUpEvent();
		}
	}
}
