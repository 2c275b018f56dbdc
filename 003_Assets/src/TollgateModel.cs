/*
 * Client-side store of main-line stage data received from the server. OnAppInit registers one
 * handler per server opcode. Each Send* method builds a request packet, and the matching Recv*
 * handler copies the reply into dictionaries or entity objects and then raises an event for the
 * UI. The open, pass and raid checks combine table rows from DB with the received chapter
 * progress. OnRestart drops all per-character state through ClearDataMy.
 */
using System;
using System.Collections.Generic;
using entity;
using PackTollgate;

/// <summary>
/// 关卡 (主线副本): 章节进度、关卡次数、扫荡、当前关卡信息
/// </summary>
class TollgateModel : Model
{
    /// <summary>
    /// Called by RecvTollgateInfo and isOpenRaid, so it must be set before tollgate info arrives or
    /// raids are checked.
    /// </summary>
    public TollgateControl control;

    // 章节 id -> 章节进度
    public Dictionary<int, entity.TollgateChapter> ChaptersMap { get { return _chapters_map; } }
    /// <summary>
    /// Filled by the chapter handlers, and also by the ChapterList getter, which inserts empty
    /// progress for chapters that have none.
    /// </summary>
    Dictionary<int, entity.TollgateChapter> _chapters_map = new Dictionary<int, entity.TollgateChapter>();
    /// <summary>
    /// Set once the full chapter list has arrived; ChapterList stays empty until then.
    /// </summary>
    public bool is_recv_chapters;

    // 有新奖励的章节 (M2C_TOLLGATE_RED_FLAG_INFO)
    public List<int> red_flag_chapter_ids = new List<int>();

    // 父关卡 id -> 次数
    Dictionary<int, TollgateTimes> _times_map = new Dictionary<int, TollgateTimes>();
    /// <summary>
    /// Set after the first times packet. GetTollgateTimesBySceneId does not check it and hands out
    /// 0/0 placeholders before then.
    /// </summary>
    public bool is_recv_times;

    // 关卡 id -> 通关信息 (最低战力通关的玩家)
    public Dictionary<int, TollgatePassInfoEx> tollgate_pass_info_dic = new Dictionary<int, TollgatePassInfoEx>();

    public PackTollgate.Tollgate CurTollgateInfo { get { return _cur_tollgate_info; } }
    /// <summary>
    /// Only replaced by info for the scene the player is currently in; it is null after
    /// ClearDataMy.
    /// </summary>
    PackTollgate.Tollgate _cur_tollgate_info;

    // 没收到时为空的扫荡信息 (界面直接读它的 cd_expire)
    public entity.TollgateRaid tollgate_raid_info = new entity.TollgateRaid();

    public long enter_tollgte_mtime;
    public bool is_touch_tdot_show;

    // 数据更新时通知界面
    public event Action ChapterListUpdateEvent;
    /// <summary>
    /// Carries the updated chapter id; TollgateTimesUpdateEvent carries the parent scene id whose
    /// times changed.
    /// </summary>
    public event Action<int> ChapterUpdateEvent;
    public event Action<int> TollgateTimesUpdateEvent;
    public event Action TollgateRaidInfoUpdateEvent;
    public event Action RedFlagInfoEvent;
    public event Action TollgatePassInfosEvent;
    /// <summary>
    /// Its arguments are the scene id, the raid times and the is_raid flag; the last two become 0
    /// when the server left them unset.
    /// </summary>
    public event Action<int, int, int> TollgateRaidFinishEvent;

    /// <summary>
    /// Each server opcode is paired with its handler and with the packet class that handler casts
    /// to.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_CHAPTER_ALLINFO_GET, RecvChapterAll, typeof(M2C_TOLLGATE_CHAPTER_ALLINFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_CHAPTER_UPDATE, RecvChapterUpdate, typeof(M2C_TOLLGATE_CHAPTER_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_INFO_GET, RecvTollgateInfo, typeof(M2C_TOLLGATE_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_TIMES, RecvTollgateTimes, typeof(M2C_TOLLGATE_TIMES));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_TIMES_UPDATE, RecvTollgateTimesUpdate, typeof(M2C_TOLLGATE_TIMES_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_RAID_INFO_GET, RecvTollgateRaidInfo, typeof(M2C_TOLLGATE_RAID_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_RAID_INFO_UPDATE, RecvTollgateRaidUpdate, typeof(M2C_TOLLGATE_RAID_INFO_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_RAID_START, RecvTollgateRaidStart, typeof(M2C_TOLLGATE_RAID_START));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOLLGATE_RED_FLAG_INFO, RecvRedFlagInfo, typeof(M2C_TOLLGATE_RED_FLAG_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TOLLGATE_PASS_INFO_GET, RecvTollgatePassInfos, typeof(B2C_TOLLGATE_PASS_INFO_GET));
    }

    public override void OnRestart()
    {
        ClearDataMy();
    }

    // 清掉本角色的数据 (换角色/重登后重新向服务器取)
    public void ClearDataMy()
    {
        _chapters_map.Clear();
        is_recv_chapters = false;
        _times_map.Clear();
        is_recv_times = false;
        red_flag_chapter_ids.Clear();
        tollgate_pass_info_dic.Clear();
        _cur_tollgate_info = null;
        // A fresh empty raid object rather than null, so readers of cd_expire keep working.
        tollgate_raid_info = new entity.TollgateRaid();
        enter_tollgte_mtime = 0;
    }

    //- 章节 -------------------------------------------------
    public void SendGetTollgateChapterInfo()
    {
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_CHAPTER_ALLINFO_GET, new C2M_TOLLGATE_CHAPTER_ALLINFO_GET());
    }

    void RecvChapterAll(object obj)
    {
        M2C_TOLLGATE_CHAPTER_ALLINFO_GET pack = (M2C_TOLLGATE_CHAPTER_ALLINFO_GET)obj;
        // Cleared first so that chapters absent from the new packet do not linger. A null array
        // still counts as received and still raises the event.
        _chapters_map.Clear();
        if (pack.arr_chapter != null)
        {
            foreach (PackTollgate.TollgateChapter ch_chapter in pack.arr_chapter)
            {
                SetChapter(ch_chapter);
            }
        }
        is_recv_chapters = true;
        if (ChapterListUpdateEvent != null)
            ChapterListUpdateEvent();
    }

    void RecvChapterUpdate(object obj)
    {
        M2C_TOLLGATE_CHAPTER_UPDATE pack = (M2C_TOLLGATE_CHAPTER_UPDATE)obj;
        // A packet without a chapter changes nothing and raises no event.
        if (pack.chapter == null)
            return;
        SetChapter(pack.chapter);
        if (ChapterUpdateEvent != null)
            ChapterUpdateEvent(pack.chapter.chapter_id);
    }

    void SetChapter(PackTollgate.TollgateChapter ch_chapter)
    {
        // Builds a new entity per packet and replaces any earlier one with the same id. Unset
        // numbers become 0 and missing lists become empty, so readers such as isPass can use Count
        // without null checks.
        entity.TollgateChapter chapter = new entity.TollgateChapter();
        chapter.chapter_id = ch_chapter.chapter_id;
        chapter.star = ch_chapter.star ?? 0;
        chapter.fetched_order_bys = ch_chapter.fetched_order_bys ?? new List<int>();
        chapter.real_pass_scene_ids = ch_chapter.real_pass_scene_ids ?? new List<int>();
        chapter.pass_info = ch_chapter.pass_info ?? new List<int>();
        chapter.is_all_pass = ch_chapter.is_all_pass ?? 0;
        chapter.is_all_real_pass = ch_chapter.is_all_real_pass ?? 0;
        _chapters_map[chapter.chapter_id] = chapter;
    }

    // 关卡是否已通过
    public bool isPass(int scene_id)
    {
        // An unknown scene, or no progress for its chapter, reads as not passed.
        SceneBase scene_base = DB.SceneBaseMap[scene_id];
        entity.TollgateChapter chapter;
        if (scene_base == null || !_chapters_map.TryGetValue(scene_base.chapter_id, out chapter))
            return false;
        if (chapter.is_all_pass == 1)
            return true;
        int order_by = scene_base.chapter_order_by;
        // chapter_order_by counts from 1: order_by 3 needs pass_info to have at least 3 entries
        // and pass_info[2] above 0. An order_by of 0 or less is never passed.
        return order_by > 0 && chapter.pass_info.Count >= order_by && chapter.pass_info[order_by - 1] > 0;
    }

    // 关卡是否开放: 等级、前置关卡、章节都满足
    public bool isOpen(int scene_id)
    {
        SceneBase scene_base = DB.SceneBaseMap[scene_id];
        if (scene_base == null)
            return false;

        // Checks run in the order level, prerequisite stages, chapter; the first failure returns
        // false.
        if (scene_base.ch_level > PluginMM.role.model.role.level)
            return false;

        if (scene_base.pre_tollgate_ids != null)
        {
            foreach (int pre_scene_id in scene_base.pre_tollgate_ids)
            {
                // Prerequisite ids of 0 or less are skipped.
                if (pre_scene_id > 0 && !isPass(pre_scene_id))
                    return false;
            }
        }

        TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[scene_base.chapter_id];
        // A scene whose chapter has no table row counts as open.
        return chapter_base == null || isChapterOpen(chapter_base);
    }

    public bool isChapterOpen(TollgateChapterBase chapter_base)
    {
        if (chapter_base.pre_chapter_id > 0)
        {
            entity.TollgateChapter pre_chapter;
            // A previous chapter with no received progress counts as not passed, which closes this
            // one.
            if (!_chapters_map.TryGetValue(chapter_base.pre_chapter_id, out pre_chapter) || pre_chapter.is_all_pass != 1)
                return false;
        }
        // A func_open_id of 0 or less means there is no function gate.
        return chapter_base.func_open_id <= 0 || PluginMM.func_open.IsFuncOpen(chapter_base.func_open_id);
    }

    // 同 isChapterOpen, 未开放时 lock_desc 为原因 (前一章未通关 / 功能未开放)
    public bool isChapterOpen(TollgateChapterBase chapter_base, out string lock_desc)
    {
        lock_desc = "";
        if (isChapterOpen(chapter_base))
            return true;
        TollgateChapterBase pre_base = chapter_base.pre_chapter_id > 0 ? DB.TollgateChapterBaseMap[chapter_base.pre_chapter_id] : null;
        entity.TollgateChapter pre_chapter;
        // Reports the previous chapter when it exists in the table and is not fully passed.
        // Otherwise, including when pre_chapter_id has no table row, it reports the function level
        // limit.
        if (pre_base != null && (!_chapters_map.TryGetValue(pre_base.id, out pre_chapter) || pre_chapter.is_all_pass != 1))
            lock_desc = Lang.GetString("tollgate_chapter_need_pass", pre_base.title);
        else
            lock_desc = Lang.GetString("function_need_level", PluginMM.func_open.GetLevelLimit(chapter_base.func_open_id));
        return false;
    }

    // 全部章节, 按表的顺序; 没收到进度的章节为空进度
    public List<entity.TollgateChapter> ChapterList
    {
        get
        {
            List<entity.TollgateChapter> list = new List<entity.TollgateChapter>();
            // Before the full list arrives, the getter returns an empty list; each call builds a
            // new list.
            if (!is_recv_chapters)
                return list;
            foreach (TollgateChapterBase chapter_base in DB.TollgateChapterBaseList)
            {
                entity.TollgateChapter chapter;
                if (!_chapters_map.TryGetValue(chapter_base.id, out chapter))
                {
                    chapter = new entity.TollgateChapter();
                    chapter.chapter_id = chapter_base.id;
                    chapter.fetched_order_bys = new List<int>();
                    chapter.real_pass_scene_ids = new List<int>();
                    chapter.pass_info = new List<int>();
                    // Stores the placeholder in _chapters_map, so this getter changes state: later
                    // lookups find an entry with is_all_pass 0 instead of none.
                    _chapters_map[chapter.chapter_id] = chapter;
                }
                list.Add(chapter);
            }
            return list;
        }
    }

    // 领取章节的星数奖励
    public void SendFetchChapterReward(int chapter_id, int order_by)
    {
        C2M_TOLLGATE_CHAPTER_REWARD_FETCH pack = new C2M_TOLLGATE_CHAPTER_REWARD_FETCH();
        pack.chapter_id = chapter_id;
        // Narrowed to byte; in the default unchecked context, 256 would become 0.
        pack.order_by = (byte)order_by;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_CHAPTER_REWARD_FETCH, pack);
    }

    void RecvRedFlagInfo(object obj)
    {
        M2C_TOLLGATE_RED_FLAG_INFO pack = (M2C_TOLLGATE_RED_FLAG_INFO)obj;
        // Replaces the list wholesale; a null array becomes an empty list.
        red_flag_chapter_ids = pack.arr_chapter_id ?? new List<int>();
        if (RedFlagInfoEvent != null)
            RedFlagInfoEvent();
    }

    //- 当前关卡 -------------------------------------------------
    public void SendGetTollgateInfo(int scene_id)
    {
        C2M_TOLLGATE_INFO_GET pack = new C2M_TOLLGATE_INFO_GET();
        pack.scene_id = scene_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_INFO_GET, pack);
    }

    void RecvTollgateInfo(object obj)
    {
        M2C_TOLLGATE_INFO_GET pack = (M2C_TOLLGATE_INFO_GET)obj;
        // A reply for any scene other than the current one is dropped, and control is not
        // notified.
        if (pack.tollgate_info == null || pack.tollgate_info.scene_id != PluginMM.scene.model.scene_id)
            return;

        _cur_tollgate_info = pack.tollgate_info;
        control.OnGetTollgateInfo();
    }

    // 当前关卡成功通过的奖励
    public List<EquipItem> GetCurTollgatePassRewardEquips()
    {
        // Never null: no info, or no reward equips, gives an empty list.
        if (_cur_tollgate_info == null || _cur_tollgate_info.reward_equips == null)
            return new List<EquipItem>();
        return EquipUtils.EquipIdNumArr2EquipItems(_cur_tollgate_info.reward_equips);
    }

    public void SendEnterTollgate(int scene_id, bool is_use_equip)
    {
        C2M_TOLLGATE_ENTER pack = new C2M_TOLLGATE_ENTER();
        pack.scene_id = scene_id;
        pack.is_use_equip = (byte)(is_use_equip ? 1 : 0);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_ENTER, pack);
    }

    // 打完关卡 (领奖前)
    public void SendTollgateDone(int scene_id)
    {
        C2M_TOLLGATE_DONE pack = new C2M_TOLLGATE_DONE();
        pack.scene_id = scene_id;
        // attrib_check comes from the role model and goes with the done request;
        // SendTollgateFinished sends one too.
        pack.attrib_check = PluginMM.role.model.GetAttribCheckStr();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_DONE, pack);
    }

    // 离开关卡, 断线时作为离线包重发
    public void SendTollgateFinished(bool is_pass)
    {
        C2M_TOLLGATE_FINISH pack = new C2M_TOLLGATE_FINISH();
        pack.is_passed = is_pass ? 1 : 0;
        pack.attrib_check = PluginMM.role.model.GetAttribCheckStr();
        // Sent through PluginMM.network with both the request opcode and the reply opcode
        // M2C_TOLLGATE_FINISH, unlike the other requests here.
        PluginMM.network.SendOfflinePack(OpCodes_C2S.C2M_TOLLGATE_FINISH, OpCodes_S2C.M2C_TOLLGATE_FINISH, pack);
    }

    //- 次数 -------------------------------------------------
    public void SendGetTollgateTotalTimes(int parent_scene_id)
    {
        C2M_TOLLGATE_TIMES pack = new C2M_TOLLGATE_TIMES();
        // The packet carries a list; this sends a single parent id in it.
        pack.arr_parent_scene_id = new List<int> { parent_scene_id };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_TIMES, pack);
    }

    void RecvTollgateTimes(object obj)
    {
        M2C_TOLLGATE_TIMES pack = (M2C_TOLLGATE_TIMES)obj;
        if (pack.arr_tollgate_times != null)
        {
            foreach (TollgateTimes times in pack.arr_tollgate_times)
            {
                // Each entry replaces the stored one for its parent id and raises its own event.
                // is_recv_times is set after the loop, even when the array is null.
                _times_map[times.parent_scene_id] = times;
                if (TollgateTimesUpdateEvent != null)
                    TollgateTimesUpdateEvent(times.parent_scene_id);
            }
        }
        is_recv_times = true;
    }

    void RecvTollgateTimesUpdate(object obj)
    {
        M2C_TOLLGATE_TIMES_UPDATE pack = (M2C_TOLLGATE_TIMES_UPDATE)obj;
        // Goes through GetTollgateTimesBySceneId, so an update for an unseen parent first creates
        // a 0/0 entry; the stored object is then changed in place.
        TollgateTimes times = GetTollgateTimesBySceneId(pack.parent_scene_id);
        times.times_total = pack.times_total;
        times.times_used = pack.times_used;
        if (TollgateTimesUpdateEvent != null)
            TollgateTimesUpdateEvent(pack.parent_scene_id);
    }

    // 父关卡的次数, 没收到时为 0/0
    public TollgateTimes GetTollgateTimesBySceneId(int parent_scene_id)
    {
        TollgateTimes times;
        if (!_times_map.TryGetValue(parent_scene_id, out times))
        {
            times = new TollgateTimes();
            times.parent_scene_id = parent_scene_id;
            times.times_total = 0;
            times.times_used = 0;
            // The placeholder is kept, so later calls and updates for this parent reach the same
            // object.
            _times_map[parent_scene_id] = times;
        }
        return times;
    }

    //- 扫荡 -------------------------------------------------
    public void SendGetTollgateRaidInfo()
    {
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_RAID_INFO_GET, new C2M_TOLLGATE_RAID_INFO_GET());
    }

    void RecvTollgateRaidInfo(object obj)
    {
        // Only the inner tollgate_raid is used. The event fires after SetRaidInfo, even when that
        // reset the info to empty.
        SetRaidInfo(((M2C_TOLLGATE_RAID_INFO_GET)obj).tollgate_raid);
        if (TollgateRaidInfoUpdateEvent != null)
            TollgateRaidInfoUpdateEvent();
    }

    void RecvTollgateRaidUpdate(object obj)
    {
        SetRaidInfo(((M2C_TOLLGATE_RAID_INFO_UPDATE)obj).tollgate_raid);
        if (TollgateRaidInfoUpdateEvent != null)
            TollgateRaidInfoUpdateEvent();
    }

    // 扫荡/秒杀的结果 (奖励在扫荡信息里)
    void RecvTollgateRaidStart(object obj)
    {
        M2C_TOLLGATE_RAID_START msg = (M2C_TOLLGATE_RAID_START)obj;
        if (TollgateRaidFinishEvent != null)
            TollgateRaidFinishEvent(msg.scene_id, msg.raid_times ?? 0, msg.is_raid ?? 0);
    }

    void SetRaidInfo(PackTollgate.TollgateRaid raid)
    {
        // A null raid resets the info to an empty object rather than null.
        if (raid == null)
        {
            tollgate_raid_info = new entity.TollgateRaid();
            return;
        }
        // Filled in a new object and swapped in at the end, so the previous object is left
        // untouched. Unset numbers become 0, and rewards is never null.
        entity.TollgateRaid info = new entity.TollgateRaid();
        info.scene_id = raid.scene_id ?? 0;
        info.raid_times = raid.raid_times ?? 0;
        info.is_fetched = raid.is_fetched ?? 0;
        info.start_time = raid.start_time ?? 0;
        info.cd_expire = raid.cd_expire ?? 0;
        info.speed_cd_cnt = raid.speed_cd_cnt ?? 0;
        info.rewards = new List<entity.TollgateRaidReward>();
        if (raid.rewards != null)
        {
            foreach (PackTollgate.TollgateRaidReward r in raid.rewards)
            {
                entity.TollgateRaidReward reward = new entity.TollgateRaidReward();
                reward.raid_num = r.raid_num;
                // Assigned as received, not converted.
                reward.rewards_equips = r.reward_equips;
                reward.reward_silver = r.reward_silver ?? 0;
                reward.reward_exp = r.reward_exp ?? 0;
                info.rewards.Add(reward);
            }
        }
        tollgate_raid_info = info;
    }

    // 关卡是否可扫荡: 已三星通关
    public bool isOpenRaid(int scene_id)
    {
        SceneBase scene_base = DB.SceneBaseMap[scene_id];
        // Needs a pass and at least 3 stars from control.GetTollgateStar; a passed stage with 2
        // stars gives false.
        return scene_base != null && isPass(scene_id) && control.GetTollgateStar(scene_base) >= 3;
    }

    // 扫荡 (is_miaosha 为秒杀: 只打一次, 不算扫荡)
    public void SendStartTollgateRaid(int scene_id, int raid_times, bool is_use_equip, int use_cd_speed_enum, int use_add_times_enum, bool is_miaosha)
    {
        C2M_TOLLGATE_RAID_START pack = new C2M_TOLLGATE_RAID_START();
        pack.scene_id = scene_id;
        pack.raid_times = (short)raid_times;
        pack.is_use_equip = (byte)(is_use_equip ? 1 : 0);
        pack.use_cd_speed_enum = (byte)use_cd_speed_enum;
        pack.use_add_times_enum = (byte)use_add_times_enum;
        // Inverted: is_miaosha true sends is_raid 0, and false sends 1.
        pack.is_raid = (byte)(is_miaosha ? 0 : 1);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOLLGATE_RAID_START, pack);
    }

    //- 通关信息 -------------------------------------------------
    // 取关卡的通关信息, 已有的带上它的更新时间
    public void SendGetTollgatePassInfos(List<int> scene_ids)
    {
        C2B_TOLLGATE_PASS_INFO_GET pack = new C2B_TOLLGATE_PASS_INFO_GET();
        pack.scene_ids = scene_ids;
        // uptimes runs parallel to scene_ids in the same order, with 0 for a scene that has no
        // stored info.
        pack.uptimes = new List<int>();
        foreach (int scene_id in scene_ids)
        {
            TollgatePassInfoEx info;
            pack.uptimes.Add(tollgate_pass_info_dic.TryGetValue(scene_id, out info) ? info.uptime : 0);
        }
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TOLLGATE_PASS_INFO_GET, pack);
    }

    void RecvTollgatePassInfos(object obj)
    {
        B2C_TOLLGATE_PASS_INFO_GET pack = (B2C_TOLLGATE_PASS_INFO_GET)obj;
        if (pack.tollgate_pass_info_exs == null)
            return;
        foreach (TollgatePassInfoEx info in pack.tollgate_pass_info_exs)
        {
            // Entries without inner pass info are skipped; the others replace any stored entry for
            // their scene_id.
            if (info.tollgate_pass_info != null)
                tollgate_pass_info_dic[info.tollgate_pass_info.scene_id] = info;
        }
        // Raised once, after all entries; a null list returns early with no event.
        if (TollgatePassInfosEvent != null)
            TollgatePassInfosEvent();
    }
}
