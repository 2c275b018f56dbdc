/*
 * Answers queries over the activity model's stored data: the activity dictionaries, the voucher
 * and consume leaderboards and the activity menus, plus the player's role and package read through
 * PluginMM. The predicates classify an activity or item by its sort ids or by id ranges taken from
 * OpeActivityConfig. GetOpeActivityItems filters one activity's items and sorts them by order_by.
 * The two lowest-empty-slot queries call it, then use the player's own rank to pick the nearest
 * better board slot and the gold needed to reach it. SetMenuRedFlag is the only method here that
 * changes stored state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackTask;
using PackOpeActivity;

internal partial class OpeActivityCommModel : Model
{
    /// <summary>
    /// 是否有神装兑换运营活动
    /// </summary>
    public bool HasEquipExhOpeAct()
	{
        // Returns true at the first item that has activity sort 1 and exchange condition 1, has
        // non-empty need and reward equip id strings, and the player owns at least one of the
        // fixed equipment id checked below. An item failing any test is skipped, and false means
        // none qualified.
        foreach (int ope_item_id in ope_act_item_bases_dic.Keys)
		{
			entity.OpeActivityItem base_ = ope_act_item_bases_dic[ope_item_id];
			if(base_.activity_item_sort_id == 1)
			{
				if(base_.exchange_cond_sort_id == 1)
				{
					if (base_.need_equip_ids == null || base_.need_equip_ids == "")
						continue;
					if (base_.reward_equip_ids == null || base_.reward_equip_ids == "")
						continue;

					if (PluginMM.packageControl.model.GetEquipNumberByID(89000023) == 0)
                        continue;

					return true;
				}
			}
		}
		return false;
    }

	
    /// <summary>
    /// 是否为限时运营活动
    /// </summary>
    public bool IsOpeActFix(int act_id)
	{
		// Worked cases: 5000001 gives true, 5800000 gives false, and 5000000 gives false.
		return act_id != 5800000 && act_id >= 5000001;    
    }
	
    /// <summary>
    /// 是否为代金券运营活动
    /// </summary>
    public bool IsVoucherOpeAct(entity.OpeActivityItem ope_act_item)
	{
		// Items count as voucher activities when they have sort 2 with special condition 2, 4, 5
		// or 12, or sort 1 with exchange condition 3. Every other combination stays false.
		bool is_vocher_act = false;

		if(ope_act_item.activity_item_sort_id == 2)
		{
			if(ope_act_item.exchange_special_cond_sort_id == 2)
			{
				is_vocher_act = true;
			}
			
			else if(ope_act_item.exchange_special_cond_sort_id == 4)
			{
				is_vocher_act = true;
			}
			
			else if(ope_act_item.exchange_special_cond_sort_id == 5)
			{
				is_vocher_act = true;
			}
			
			else if(ope_act_item.exchange_special_cond_sort_id == 12)
			{
				is_vocher_act = true;
			}
		}
		else if(ope_act_item.activity_item_sort_id == 1)
		{
			if(ope_act_item.exchange_cond_sort_id == 3)
			{
				is_vocher_act = true;
			}
		}
		
		return is_vocher_act;
	}
	
	/// <summary>
	/// 获得活动的各个活动项
	/// </summary>
	public List<entity.OpeActivityItem> GetOpeActivityItems(int activity_id, bool is_get_has_reward=false, bool is_get_drop_act=false, bool is_get_expire = true, int sel_day_i = 0, bool is_check_join_lev=false)
	{
		//是否获取已经领取奖励的项
		List<entity.OpeActivityItem> act_item_bases = new List<entity.OpeActivityItem>();
		// Read without a ContainsKey check, unlike GetOpeActById, so callers pass an id present in
		// ope_act_bases_dic.
		entity.OpeActivity act = ope_act_bases_dic[activity_id];
		int level = PluginMM.role.model.role.level;

		foreach (int ope_act_item_id in ope_act_item_bases_dic.Keys)
		{
			entity.OpeActivityItem ope_act_item = ope_act_item_bases_dic[ope_act_item_id];

			// Filters in order: wrong activity, or no reward when only rewarded items are wanted;
			// drop-discount items unless requested. When is_get_expire is false, an item is kept
			// only if it is shown early, CheckExpire returns true, or its activity is in
			// eday7_ope_act_ids. The day number is (item start minus activity start) / day_sec +
			// 1, so an item starting 2 * day_sec after the activity is day 3. With the level check
			// on, an item is dropped if it is flagged for level limits and the role level is
			// outside min..max.
			if(ope_act_item.activity_id != activity_id ||
			   (is_get_has_reward && ope_act_item.exchange_reward_sort_id == 0))
			continue;

			//不获取掉落折扣同活动标签的运营活动
			if (!is_get_drop_act && ope_act_item.activity_item_sort_id == 2 && ope_act_item.exchange_special_cond_sort_id == 40)
				continue;

			// 获取没有过期的或者（影子）提前展示的
			if (!is_get_expire && ope_act_item.is_early_show != 1 && !CheckExpire(ope_act_item) && !eday7_ope_act_ids.Contains(ope_act_item.activity_id))
				continue;

			// 第几天
			if (sel_day_i != 0 && sel_day_i != (ope_act_item.c__stime_sec  - act.c__stime_sec)/entity.OpeActivityConfig.day_sec + 1)
				continue;

			//过滤等级限制
			if (is_check_join_lev && 1 == ope_act_item.is_limit_lev_show && (ope_act_item.character_level_min>level || ope_act_item.character_level_max<level))
				continue;

			act_item_bases.Add(ope_act_item);
		}
		
		// 排序
		act_item_bases.Sort(ActItemCmp);
		
		// The list is ascending by order_by. List.Sort is unstable, so items with equal order_by
		// have no fixed relative order.
		return act_item_bases;
	}
	
	
	/// <summary>
	/// 根据id获得活动项
	/// </summary>
	public entity.OpeActivityItem GetOpeActItemById(int act_item_id)
	{
		if(this.ope_act_item_bases_dic.ContainsKey(act_item_id))
		{
			return this.ope_act_item_bases_dic[act_item_id];
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// 根据id获得活动本身
	/// </summary>
	public entity.OpeActivity GetOpeActById(int act_id)
	{
		if(this.ope_act_bases_dic.ContainsKey(act_id))
		{
			return this.ope_act_bases_dic[act_id];
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
    /// 活动项排序
    /// </summary>
	private int ActItemCmp(entity.OpeActivityItem a, entity.OpeActivityItem b)
	{
		if(a.order_by<b.order_by)
			return -1;
		if(a.order_by>b.order_by)
			return 1;
		return 0;
	}
	
	
	/// <summary>
	/// 获取我代金券的排名
	/// </summary>
	public int GetVTopMyRank()
    {
        // Matches the member's pid, cast to long, against player_id, and returns the first match's
        // rank. It returns -1 when the player is not on the voucher board.
        long game_id = PluginMM.role.model.role.player_id;
		
		foreach (VoucherTopMember member in voucher_toplist_list)
		{
			if( (long)member.pid == game_id )
			{
				return member.rank;
			}
		}
		
		return -1;
	}
	
	/// <summary>
    /// 获取代金券榜上目前最低的空位, 返回 rank, min_gold
    /// </summary>
    public KeyValuePair<int,int> GetLowestEmptyTop(entity.OpeActivity activity_base) 
    {
        List<entity.OpeActivityItem> act_items = GetOpeActivityItems(activity_base.id);

        int min_rank = 0;
        int min_gold = 0;

        // 获得我的排名
        int my_rank = GetVTopMyRank();

        // 取得离自己的排名最近的榜位，否则取50名对应的榜位
        int start_i = ( my_rank > 0 ? my_rank-2 : 49);

        if (!(voucher_toplist_list.Count > 0 && (start_i >= 0)))
        {
            return new KeyValuePair<int, int>(min_rank, min_gold);
        }

        // Walks toward index 0 until some item's special_limit_min..max range holds the member's
        // rank. The break together with min_rank becoming non-zero ends both loops. A member with
        // rank 0 never ends the scan.
        for (int i = start_i; (min_rank == 0 && (i >= 0)); i--)
        {
            VoucherTopMember member = voucher_toplist_list[i];

            foreach (entity.OpeActivityItem item in act_items)
            {
                if (!(item.special_limit_min > member.rank || item.special_limit_max < member.rank))
                {
                    min_rank = member.rank;
                    // With member id 0 the gap is the item's ext_value1 minus my total. Otherwise
                    // it is the member's total plus 10 minus mine: 500 against my 300 gives 210. A
                    // negative result is returned as 0.
                    if (member.id == 0)
                        min_gold = item.ext_value1 - vtop_my_total_vgold;
                    else
                    {
                        // 和神秘人对比的话还要加一个元宝
                        min_gold = member.total_gold - vtop_my_total_vgold + 10;
                    }
                    break;
                }
            }
        }

        return new KeyValuePair<int, int>(min_rank, (min_gold < 0) ? 0 : min_gold);
    }

    /// <summary>
    /// 设置活动菜单的红点显示
    /// </summary>
    public void SetMenuRedFlag(int activity_id, bool is_has_redflag)
	{
		// The probe carries only the id, and IndexOf finds the menu equal to it. When there is no
		// match, nothing changes.
		OpeActivityMenu mmenu = new OpeActivityMenu();
		mmenu.id = activity_id;
		int idx = this.ope_act_menus.IndexOf(mmenu);
		if(idx <= -1)
		{
			return;
		}
		
		this.ope_act_menus[idx].is_has_redflag = is_has_redflag;
	}
	
	/// <summary>
    /// 是否为VIP运营活动
    /// </summary>
    public bool IsVTopOpeAct(int activity_id)
	{
		Hashtable ids = entity.OpeActivityConfig.voucher_top_activity_ids;
		// True when the id equals day_buy_top or lies in the inclusive range
		// vtop_min_ope_act_id..vtop_max_ope_act_id; with 100..200, id 150 is true.
		if( HashtableUtils.GetInt(ids, "day_buy_top" ) == activity_id
		   ||
		   ((HashtableUtils.GetInt(ids, "vtop_min_ope_act_id" )<=activity_id)
		   && (HashtableUtils.GetInt(ids, "vtop_max_ope_act_id" ) >= activity_id))
		   )
		   return true;

		return false;
	}

	/// <summary>
	/// 是否为VIP幻武运营活动
	/// </summary>
	public bool IsVTopHuanwuOpeAct(int activity_id)
	{
		Hashtable ids = entity.OpeActivityConfig.voucher_top_activity_ids;
		// Inclusive range from huanwu_top up to vtop_max_ope_act_id.
		if (HashtableUtils.GetInt(ids, "huanwu_top") <= activity_id
		    && HashtableUtils.GetInt(ids, "vtop_max_ope_act_id") >= activity_id)
			return true;
		return false;
	}
	
	/// <summary>
	/// 根据活动组ID获取对应一个活动菜单，用于取红点信息
	/// </summary>
	public OpeActivityMenu GetOpeActMenuByGroupId(int group_id)
	{
		// Returns the first menu whose ope_gourp_id matches, or null.
		foreach (OpeActivityMenu cur in ope_act_menus)
		{
			if (cur.ope_gourp_id == group_id)
				return cur;
		}
		return null;
	}
	
	/// <summary>
    /// 获取我消费榜的排名
    /// </summary>
    public int GetCTopMyRank()
	{
		// Compares member.id with role.id, where the voucher board uses pid and player_id, and
		// returns -1 when there is no match.
		var enumerator = consume_toplist_dic.Keys.GetEnumerator();
		
		long game_id = PluginMM.role.model.role.id;
		
		while (enumerator.MoveNext())
		{
			long pid = enumerator.Current;
			ConsumeTopMember member = consume_toplist_dic[pid];
			if( member.id == game_id )
			{
				return member.rank;
			}
		}
		
		return -1;
	}
	
	/// <summary>
    /// 获取消费榜上目前最低的空位, 返回 rank, min_gold
    /// </summary>
    public KeyValuePair<int,int> GetLowestEmptyConsumeTop(entity.OpeActivity activity_base) 
	{
        List<entity.OpeActivityItem> act_items = this.GetOpeActivityItems(activity_base.id);

        int min_rank = 0;
        int min_gold = 0;
		
		// 获得我的排名
		int my_rank = GetCTopMyRank();
		
		// 取得离自己的排名最近的榜位，否则取consume_toplist_max_rank名对应的榜位
		int start_i = ( my_rank > 0 ? my_rank-2 : consume_toplist_max_rank-1);

		// Emptiness is checked on consume_toplist_dic, but slots are read by index from
		// consume_toplist_list. The unlisted fallback is index consume_toplist_max_rank - 1.
		if (!(consume_toplist_dic.Count > 0 && (start_i >= 0)))
		{
            return new KeyValuePair<int, int>(min_rank, min_gold);
        }
		
		for (int i = start_i; (min_rank == 0 && (i >= 0)); i--) 
		{
			ConsumeTopMember member = consume_toplist_list[i];
			
			foreach (entity.OpeActivityItem item in act_items) 
			{
				// The rank range comes from ext_value1..ext_value2 and the empty-slot target from
				// ext_value3. Beating an occupant adds 1: 500 against my 300 gives 201.
				if (!(item.ext_value1 > member.rank || item.ext_value2 < member.rank)) 
				{
					min_rank = member.rank;
					if (member.id == 0)
						min_gold = item.ext_value3 - ctop_my_total_cgold;
					else 
					{
						// 和 神秘人 对比的话还要加一元元宝
						min_gold = member.total_gold - ctop_my_total_cgold + 1;
					}
					break;
				}
			}
		}

        return new KeyValuePair<int, int>(min_rank, (min_gold < 0) ? 0 : min_gold);
    }

	/// <summary>
	/// 玩家是否有 任一 麦森的装备
	/// </summary>
	public bool IsMaiZengExhAct(entity.OpeActivityItem act_item_base, out int maizeng_equip_id)
	{
		// Matches each id's decimal text as a substring of need_equip_ids and requires at least
		// one owned copy. The first hit in maizeng_equip_ids order is returned through the out
		// value, which stays 0 otherwise.
		maizeng_equip_id = 0;
		string need_equip_ids = act_item_base.need_equip_ids;
		if (string.IsNullOrEmpty (need_equip_ids))
			return false;
		foreach(int i in maizeng_equip_ids)
		{
			if(need_equip_ids.IndexOf(i.ToString())>-1)
			{
				if(PluginMM.packageControl.model.GetEquipNumberByID(i)>0)
				{
					maizeng_equip_id=i;
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// 玩家是否有 任一 麦森的装备
	/// </summary>
	public bool IsMaiZengExhAct(entity.OpeActivityItem act_item_base)
	{
		// Same test with the matched equipment id discarded.
		int maizeng_equip_id =0;
		return IsMaiZengExhAct(act_item_base,out maizeng_equip_id);
	}
}
