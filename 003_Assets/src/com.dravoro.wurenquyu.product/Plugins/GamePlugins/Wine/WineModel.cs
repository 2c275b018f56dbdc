/*
 * Client model for the wine-making activity. At app init it registers handlers for five server
 * messages, and each handler stores the window, progress, reward and rank data its packet carries.
 * The Send methods only issue requests; the data arrives later through the registered handlers,
 * which update fields and then raise the matching event. Subscribers should therefore read the
 * fields inside their event handlers, not right after calling a Send method. The activity window
 * received in RecvSnowTime drives updateSnowActivity, which sets the flags on the activity's menu
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using entity;

public class WineModel : Model
{
    public WineControl control;

    /// <summary>
    /// Backing delegates for the four events below. Each is null until a subscriber is added, so
    /// every handler checks for null before invoking.
    /// </summary>
    private Action mOnWineUpdate = null;
    private Action mOnWineRankUpdate = null;
    private Action mOnWineRewardUpdate = null;
    private Action<List<EquipItem>> mOnWineDoUpdate = null;

    /// <summary>
    /// Start and end of the activity in server-time seconds, compared against
    /// TimeUtils.GetServerTimeSec; a zero in either one means no window is known yet.
    /// </summary>
    public int snow_begintime;
    public int snow_endtime;
    public int snow_step;
    public int snow_cur_score;
    public int snow_need_score;
    public int snow_myscore;
    public List<PackChristmas.DayAwardInfo> snow_rand_reward;
    public List<PackChristmas.DayAwardInfo> snow_award_fixed;
    public int  style_id;
    /// <summary>
    /// Count from the most recent SendDoSnow, read later by RecvDoSnow for its tip; if a second
    /// request goes out before the first reply, the tip uses the newer count.
    /// </summary>
    private int snownum;
    public PackWine.B2C_MAKE_WINE_AWARD_INFO snow_rewardinfo;			// 奖励信息
    public override void OnAppInit()
    {
        // Each handler is registered with its packet type, and the handler receives the packet as
        // an object that it casts back with "as".
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MAKE_WINE_ACT, new OpcodeMap.NetPackProbufCallback(RecvSnowTime), typeof(PackWine.B2C_MAKE_WINE_ACT));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MAKE_WINE_INFO, new OpcodeMap.NetPackProbufCallback(RecvSnowInfo), typeof(PackWine.B2C_MAKE_WINE_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MAKE_WINE_MAKE, new OpcodeMap.NetPackProbufCallback(RecvDoSnow), typeof(PackWine.B2C_MAKE_WINE_MAKE));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MAKE_WINE_RANK, new OpcodeMap.NetPackProbufCallback(RecvSnowRank), typeof(PackWine.B2C_MAKE_WINE_RANK));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MAKE_WINE_AWARD_INFO, new OpcodeMap.NetPackProbufCallback(RecvRwardInfo), typeof(PackWine.B2C_MAKE_WINE_AWARD_INFO));
   }

    public override void OnRestart()
    { }

    //基本更新
    public event Action OnWineUpdate
    {
        // Lock-free subscribe: read the current delegate, build a combined one, and store it only
        // if the field still holds what was read; otherwise retry, so concurrent subscribers are
        // not lost.
        add
        {
            Action orig;
            Action newv;
            do
            {
                orig = mOnWineUpdate;
                newv = (Action)Delegate.Combine(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineUpdate, newv, orig) != orig);
        }
        // Same retry loop for unsubscribe; Delegate.Remove drops the last matching entry, and
        // removing the only subscriber leaves the field null.
        remove
        {
            Action orig;
            Action newv;
            do
            {
                orig = mOnWineUpdate;
                newv = (Action)Delegate.Remove(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineUpdate, newv, orig) != orig);
        }
    }

    //排名更新
    public event Action OnWineRankUpdate
    {
        // Same compare-exchange pattern as OnWineUpdate, applied to the rank delegate.
        add
        {
            Action orig;
            Action newv;
            do
            {
                orig = mOnWineRankUpdate;
                newv = (Action)Delegate.Combine(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineRankUpdate, newv, orig) != orig);
        }
        remove
        {
            Action orig;
            Action newv;
            do
            {
                orig = mOnWineRankUpdate;
                newv = (Action)Delegate.Remove(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineRankUpdate, newv, orig) != orig);
        }
    }

    //奖励领取更新
    public event Action OnWineRewardUpdate
    {
        add
        {
            Action orig;
            Action newv;
            do
            {
                orig = mOnWineRewardUpdate;
                newv = (Action)Delegate.Combine(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineRewardUpdate, newv, orig) != orig);
        }
        remove
        {
            Action orig;
            Action newv;
            do
            {
                orig = mOnWineRewardUpdate;
                newv = (Action)Delegate.Remove(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineRewardUpdate, newv, orig) != orig);
        }
    }

    //制酒更新
    public event Action<List<EquipItem>> OnWineDoUpdate
    {
        // Same compare-exchange pattern, for the delegate that receives the list of produced
        // items.
        add
        {
            Action<List<EquipItem>> orig;
            Action<List<EquipItem>> newv;
            do
            {
                orig = mOnWineDoUpdate;
                newv = (Action<List<EquipItem>>)Delegate.Combine(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineDoUpdate, newv, orig) != orig);
        }
        remove
        {
            Action<List<EquipItem>> orig;
            Action<List<EquipItem>> newv;
            do
            {
                orig = mOnWineDoUpdate;
                newv = (Action<List<EquipItem>>)Delegate.Remove(orig, value);
            } while (Interlocked.CompareExchange(ref mOnWineDoUpdate, newv, orig) != orig);
        }
    }

    // 雪人活动状态
    public void updateSnowActivity()
    {
        int servertime = TimeUtils.GetServerTimeSec();

        // 判断是否有活动时间
        bool hasbegintime = snow_endtime != 0 && !(snow_begintime == 0);
        if (!hasbegintime)
            return;

        // Looks up the menu entry with base id 43; if no entry exists, there is nothing to update.
        OpeActivityMenu info = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(43);
        if (info == null)
            return;

        // Once both checks pass, the red flag is always cleared; this method never sets it.
        info.is_has_redflag = false;
        // 判断是否开启
        if (!PluginMM.func_open.IsFuncOpen(info.func_open_id))
        {
            // While the function is closed, the entry is marked as not finished.
            info.is_fetch_finished = false;
            return;
        }

        // 判断是否在活动时间段外
        bool flag = servertime >= snow_endtime || servertime <= snow_begintime;
        info.is_fetch_finished = flag;
    }

    // 接受雪人活动时间
    private void RecvSnowTime(object obj)
    {
        PackWine.B2C_MAKE_WINE_ACT value_ = obj as PackWine.B2C_MAKE_WINE_ACT;
        snow_begintime = value_.act_begin_time;
        snow_endtime = value_.act_end_time;
        style_id = value_.style_id;
        // Recomputes the menu flags at once from the newly received window.
        updateSnowActivity();
    }


    // 请求雪人基本信息
    public void SendSnowInfo()
    {
        PackWine.C2B_MAKE_WINE_INFO send_packet = new PackWine.C2B_MAKE_WINE_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MAKE_WINE_INFO, send_packet);
    }

    // 接收雪人基本信息
    private void RecvSnowInfo(object obj)
    {
        PackWine.B2C_MAKE_WINE_INFO value_ = obj as PackWine.B2C_MAKE_WINE_INFO;
        snow_step = value_.step_id;
        snow_cur_score = value_.score_has;
        snow_need_score = value_.score_upgrade;
        snow_rand_reward = value_.award_random;
        snow_award_fixed = value_.award_fixed;
        // Raised only after all five fields are assigned, so subscribers see a consistent step,
        // scores and reward lists.
        if (mOnWineUpdate != null)
        {
            mOnWineUpdate();
        }
    }

    // 发送制酒
    public void SendDoSnow(int num)
    {
        PackWine.C2M_MAKE_WINE_MAKE packet = new PackWine.C2M_MAKE_WINE_MAKE();
        packet.style_id = style_id;
        packet.num = num;
        // Kept for the tip shown when the reply arrives, since the reply is not read for a count.
        snownum = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MAKE_WINE_MAKE, packet);
    }

    // 接受制酒
    private void RecvDoSnow(object obj)
    {
        PackWine.B2C_MAKE_WINE_MAKE msg = obj as PackWine.B2C_MAKE_WINE_MAKE;
        // The tip value is ten times the requested count; for example, a request for 3 shows 30.
        BaseMM.notice.ShowTip(Lang.GetString(Lang.TIP_RESOLVE_SUC, snownum * 10), false, false);
        // Converts each returned entry into an EquipItem holding its id and stack count. An empty
        // reply yields an empty list, and the event still fires.
        List<EquipItem> list = new List<EquipItem>();
        for (int i = 0; i < msg.equips.Count; i++)
        {
            EquipItem item = new EquipItem();
            item.equip_id = msg.equips[i].equip_id;
            item.stack_num = msg.equips[i].equip_num;
            list.Add(item);
        }
        if (mOnWineDoUpdate != null)
        {
            mOnWineDoUpdate(list);
        }
    }


    //请求雪人排行榜
    public void SendSnowRank()
    {
        PackWine.C2B_MAKE_WINE_RANK send_packet = new PackWine.C2B_MAKE_WINE_RANK();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MAKE_WINE_RANK, send_packet);
    }

    //接收雪人排行榜
    private void RecvSnowRank(object obj)
    {
        PackWine.B2C_MAKE_WINE_RANK value_ = obj as PackWine.B2C_MAKE_WINE_RANK;
        snow_myscore = value_.score_my;
        // Rank entries are pushed into the shared toplist model under sort id 55 before the event
        // fires, so rank views can read them there.
        NewCommonToplist(value_.rank_detail, 55, value_.my_rank);
        if (mOnWineRankUpdate != null)
        {
            mOnWineRankUpdate();
        }
    }

    /// <summary>
    /// Builds a toplist packet locally, as if it had come from the server, and hands it to the
    /// toplist model. Start rank and next update time are always 0, and a null detail list gives an
    /// empty toplist.
    /// </summary>
    public void NewCommonToplist(List<PackChristmas.SnowmanRankInfo> detail, int sortid, int myrank)
    {
        PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET = new PackToplist.B2C_TOPLIST_GET();
        b2C_TOPLIST_GET.my_rank = myrank;
        b2C_TOPLIST_GET.next_up_time = 0;
        b2C_TOPLIST_GET.sort_id = sortid;
        List<PackToplist.ToplistMember> list = new List<PackToplist.ToplistMember>();
        // The list is attached before it is filled, so the loop below fills the packet's toplist
        // directly.
        b2C_TOPLIST_GET.toplist = list;
        b2C_TOPLIST_GET.start_rank = 0;
        b2C_TOPLIST_GET.num = 0;
        if (detail != null)
        {
            RoleAppearData roleAppearData = PluginMM.mainRole.GetMainRoleData().appear as RoleAppearData;
            for (int i = 0; i < detail.Count; i++)
            {
                PackChristmas.SnowmanRankInfo bossRankMemberInfo = detail[i];
                PackToplist.ToplistMember toplistMember = new PackToplist.ToplistMember();
                toplistMember.gcid = bossRankMemberInfo.gcid;
                toplistMember.ch_nick = bossRankMemberInfo.nick;
                toplistMember.rank = bossRankMemberInfo.rank;
                toplistMember.prof = bossRankMemberInfo.prof;
                // Every member gets the same oldrank of 999.
                toplistMember.oldrank = 999;
                toplistMember.score = bossRankMemberInfo.score;
                list.Add(toplistMember);
            }
        }
        // Both counts are set from the list after filling; for example, three entries give
        // total_num 3 and num 3.
        b2C_TOPLIST_GET.total_num = list.Count;
        b2C_TOPLIST_GET.num = list.Count;
        PluginMM.toplist.model.SetToplistData(b2C_TOPLIST_GET);
    }

    // 请求奖励
    public void SendGetRwardInfo()
    {
        PackWine.C2B_MAKE_WINE_AWARD_INFO send_packet = new PackWine.C2B_MAKE_WINE_AWARD_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MAKE_WINE_AWARD_INFO, send_packet);
    }
    // 接收奖励
    private void RecvRwardInfo(object obj)
    {
        PackWine.B2C_MAKE_WINE_AWARD_INFO value_ = obj as PackWine.B2C_MAKE_WINE_AWARD_INFO;
        // Stores the whole packet, which subscribers read from snow_rewardinfo when the event
        // fires.
        snow_rewardinfo = value_;
        if (mOnWineRewardUpdate != null)
        {
            mOnWineRewardUpdate();
        }
    }

}
