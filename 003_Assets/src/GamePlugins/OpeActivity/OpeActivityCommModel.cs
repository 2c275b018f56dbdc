/*
 * Keeps operations-activity data in step with the language pack and the server. It rewrites
 * activity and item titles and intros, sends and handles expired-reward fetch messages, and
 * decides whether the current character may join an activity item. Lang-pack text is applied
 * first, and config rows override it for activities that pass IsOpeActFix. CheckJoinCond runs a
 * level check, then CheckExpire, then CheckJoinTimes, and stops at the first failure.
 */
using UnityEngine;
using System.Collections;//For Coroutines
using System;
using System.Text;
using System.Collections.Generic;

using entity;
using PackOpeActivity;

/// 运营活动数据
partial class OpeActivityCommModel :  Model
{
	/// <summary>
	/// Reads lang-pack keys act_title{id}, act_intro{id} and item_title{id}. The menu lookup uses
	/// IndexOf with a probe object that only has its id set, so it relies on OpeActivityMenu
	/// equality matching by id.
	/// </summary>
	void UpdateTitleIntroByLangPack()
	{
		CsvDataCache<int,OpeActivityFixBase> cb = DB.OpeActivityFixBaseMap;

		foreach(int k in ope_act_bases_dic.Keys)	/// 更新活动项列表
		{
			entity.OpeActivity a = ope_act_bases_dic[k];//Act
			string lang_key_title = string.Format("act_title{0}", k);
			string lang_key_intro = string.Format("act_intro{0}", k);
			if(_lang_pack.ContainsKey(lang_key_title)){
				a.title = Convert.ToString(_lang_pack[lang_key_title]);
			}

			if(_lang_pack.ContainsKey(lang_key_intro)){
				a.intro = Convert.ToString(_lang_pack[lang_key_intro]);
				a.intro = FormatIntro(a.intro);
			}

			/// 活动菜单列表更新
			OpeActivityMenu vm = new OpeActivityMenu();
			vm.id = k;
			int i = ope_act_menus.IndexOf(vm);
			OpeActivityMenu m = null;//Menu
			if(i > -1)
			{
				m = ope_act_menus[i];
				m.title = a.title;
			}

			// The config title replaces both the menu and activity titles. The config intro is
			// used only when it is non-blank after trimming, so a blank config intro keeps the
			// lang-pack text.
			if(IsOpeActFix(k) && cb.HasKey(k)){//活动配置拥有此ID
				if(m != null){
					m.title = cb[k].title;
				}
				a.title = cb[k].title;
				if(!string.IsNullOrEmpty(cb[k].intro.Trim())){
					a.intro = cb[k].intro;
				}
			}
		}

		SafeDictionary<int,OpeActivityItemFixBase> ib = DB.OpeActivityItemFixBaseMap;

		foreach(int k in ope_act_item_bases_dic.Keys)	/// 更新活动项列表
		{
			entity.OpeActivityItem ap = ope_act_item_bases_dic[k];

			string lang_key_title = string.Format("item_title{0}", k);
			if(_lang_pack.ContainsKey(lang_key_title)){
				ap.title = Convert.ToString(_lang_pack[lang_key_title]);
			}

			// Items use the same override, but it is gated by the parent activity id; here the
			// intro is not trimmed before the emptiness test.
			if(IsOpeActFix(ap.activity_id) && ib.HasKey(k)){
				ap.title = ib[k].title;
				if(!string.IsNullOrEmpty(ib[k].intro)){
					ap.intro = ib[k].intro;
				}
			}
		}
	}

	public void sendFetchExpireReward(int act_item_id, int act_item_stime)
	{
		var p = new C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH();
		p.act_item_id = act_item_id;
		p.act_item_stime = act_item_stime;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH, p);
	}

	void RecvExpireRewards(object obj)
	{
		var p = obj as B2C_OPE_ACTIVITY_EXPIRE_REWARDS;
		expire_actitem_rewards = p.reached_act_items;
		if(ExpireRewardsGetEvent != null)ExpireRewardsGetEvent();
	}

	void RecvExpireRewardFecthOK(object obj)
	{
		var p = obj as B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH;
		// Only the first entry matching both item id and start time is removed, and the break
		// leaves the foreach before the modified list is enumerated again, which would throw.
		foreach(var it in expire_actitem_rewards)
		{
			if(p.act_item_id == it.activity_item_id && p.act_item_stime == it.c__stime_sec)
			{
				expire_actitem_rewards.Remove(it);
				break;
			}
		}
		// The success tip and the event fire even when no stored entry matched.
		BaseMM.notice.ShowTip(Lang.GetString("HREWARD_SUCC"));
		if(ExpireRewardsUpEvent != null)ExpireRewardsUpEvent();
	}
	
	//1新活动
	private void RecvHasNewOpeAct(object obj){
		// A new-activity notice refreshes both the menu list and the full activity data.
		PluginMM.ope_act_comm.model.SendGetOpeActMenus();
		PluginMM.ope_act_comm.model.SendGetOpeActivityAll();
	}
	
	//2检测是否过期
	public bool CheckExpire(
		entity.OpeActivityItem activity_item,
		bool is_notify = false,//是否需要界面的提示
		bool is_check_reached_time = false // 是否检测到达的时间
	){
		int stime = activity_item.c__stime_sec;
		int etime = activity_item.c__etime_sec;
		int rtime = activity_item.c__reach_etime_sec;
		bool b = false;
		// With neither time set, the result is false. With etime <= 0, it is true without checking
		// the clock. Example: stime=100, etime=200, rtime=150, now=170 is false only when
		// is_check_reached_time is set.
		if(stime > 0 || etime > 0){
			// Server time arrives in milliseconds and is compared to second-based fields.
			long now_sec = TimeUtils.GetServerTimeMs() / 1000;
			if(etime <= 0){
				b = true;
			}else if(now_sec < stime){
				if(is_notify){
					BaseMM.notice.ShowTip(Lang.GetString("ACT_OVER"), false);
				}
			}else if(now_sec > etime){
				if(is_notify){
					BaseMM.notice.ShowTip(Lang.GetString("ACT_TIMEUP"), false);
				}
			}else if(!is_check_reached_time || rtime <= 0 || rtime >= now_sec){//当前在活动范围内
				b = true;
			}else{
				if(is_notify){
					BaseMM.notice.ShowTip(Lang.GetString("ACT_TIMEUP"), false);
				}
			}
		}else{
			if(is_notify){
				BaseMM.notice.ShowTip(Lang.GetString("ACT_TIMEUP"), false);
			}
		}
		return b;
	}

	//3检测次数
	public bool CheckJoinTimes(entity.OpeActivityItem activity_item, int en_join_times, out int leave_join_times)
	{
		// Example: en=5, joined=1, alltimes=10, eday=3, today=2 gives leave=4. That is capped to
		// eday as 3, then to today's remainder as 1.
		int alltimes, eday, lcht, full_has_cht;
		int cht_join_times;
		leave_join_times = 0;
		if(en_join_times <= 0)
		{
			return false;
		}

		lcht = activity_item.get_ch_num;
		if(lcht > 0 && full_serv_joined_times_dic.ContainsKey(activity_item.id))//领奖总次数
		{
			full_has_cht = full_serv_joined_times_dic[activity_item.id].join_times;
			if(full_has_cht >= lcht)
			{
				return false;
			}
		}

		// The indexer throws KeyNotFoundException when the item has no character record.
		PackOpeActivity.ChOpeActivityItem chact_item = ch_act_items_dic[activity_item.id];
		cht_join_times = chact_item.today_join_times;
		// The daily count is treated as zero once the last join falls before today.
		if(TimeUtils.isBeforeToday(chact_item.join_last_time))
		{
			cht_join_times = 0;
		}

		alltimes = activity_item.act_exh_times;//活动期间整个过程可以领多少次！
		if(chact_item.join_times >= alltimes)
		{
			return false;
		}
		leave_join_times = en_join_times - chact_item.join_times;

		eday = activity_item.eday_exh_times;// 每天可以领多少次
		if(eday > 0)
		{
			if(cht_join_times >= eday)
			{
				return false;
			}
			int last_times_today = eday - cht_join_times;//当天剩余次数
			if(leave_join_times > eday)
			{
				leave_join_times = eday;
			}
			if(leave_join_times > last_times_today)
			{
				leave_join_times = last_times_today;
			}
		}
		else if(leave_join_times > alltimes - chact_item.join_times)
		{
			leave_join_times = alltimes - chact_item.join_times;
		}

		// Any full-server cap limits each grant to a single join.
		if(lcht > 0)
		{
			leave_join_times = 1;
		}
		return true;
	}

	//大检测
	public bool CheckJoinCond(
		entity.OpeActivityItem activity_item, 
		int en_join_times,
		out int leave_join_times
	){
		bool b = true;
		leave_join_times = 0;
		entity.Character cha = PluginMM.role.model.role;
		// The level range is inclusive at both ends.
		if(cha.level < activity_item.character_level_min 
			|| cha.level > activity_item.character_level_max)
		{
			b = false;
		}else if(!CheckExpire(activity_item, false, false)){
			b = false;
		}else if(!CheckJoinTimes(activity_item, en_join_times, out leave_join_times)){
			b = false;
		}
		return b;
	}
}
