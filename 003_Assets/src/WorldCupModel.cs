/********************************************************************
生成日期:	4:5:2016 11:02
类名: 	WorldCupModel
文件名:	WorldCupModel.cs
说明:	世界杯赛事相关的协议消息处理

*********************************************************************/

using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Keeps the client-side World Cup state. Each public request method sends a C2B message through
/// PluginApp.network. The matching B2C reply comes back through a handler registered in OnAppInit,
/// which stores the data in a public field and then raises the related event.
/// </summary>
public class WorldCupModel : Model
{
    /// <summary>
    /// Each reply type is mapped to its handler here. If a registration is missing, the matching
    /// field keeps its default value and its event is never raised.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_MAIN),                ON_B2C_WORLDCUP_MAIN);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_DO),     ON_B2C_WORLDCUP_TEAM_PREDICT_DO);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_LIST),   ON_B2C_WORLDCUP_TEAM_PREDICT_LIST);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_RESULT), ON_B2C_WORLDCUP_TEAM_PREDICT_RESULT);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_DO),     ON_B2C_WORLDCUP_CHAMPION_PREDICT_DO);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_LIST),   ON_B2C_WORLDCUP_CHAMPION_PREDICT_LIST);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_RESULT), ON_B2C_WORLDCUP_CHAMPION_PREDICT_RESULT);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_LIST),     ON_B2C_WORLDCUP_TEAM_GUESS_LIST);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_BET),      ON_B2C_WORLDCUP_TEAM_GUESS_BET);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_RESULT),   ON_B2C_WORLDCUP_TEAM_GUESS_RESULT);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_LIST),   ON_B2C_WORLDCUP_FINAL_GUESS_LIST);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_BET),   ON_B2C_WORLDCUP_FINAL_GUESS_BET);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_RESULT),   ON_B2C_WORLDCUP_FINAL_GUESS_RESULT);
        OpcodeMap.AddCallback(typeof(PackWorldCup.B2C_WORLDCUP_GUESS_TOPLIST),   ON_B2C_WORLDCUP_GUESS_TOPLIST);
    }

    /// <summary>
    /// The events carry no arguments. Each one is raised only after its handler has assigned the
    /// field, so a subscriber should read the public fields inside the callback.
    /// </summary>
    public event Action EventTimeInfoUpdate;
    public event Action EventTeamPredictUpdate;
    public event Action EventTeamResultUpdate;

    public event Action EventChampionPredictUpdate;
    public event Action EventChampionResultUpdate;

    public event Action EventTeamGuessUpdate;
    public event Action EventTeamGuessResultUpdate;

    public event Action EventFinalGuessListUpdate;
    public event Action EventFinalGuessResultUpdate;

    public event Action EventTopListUpdate;

    public WorldCupControl control = null;

    // 赛程时间信息
    public PackWorldCup.B2C_WORLDCUP_MAIN TimeInfo = null;

    public PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_LIST   TeamPredictInfo = null;
    public PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_RESULT TeamPredictResult = null;

    /// <summary>
    /// Holds a country id taken from the champion list or champion bet reply. Zero is both the
    /// starting value and the value OnRestart sets.
    /// </summary>
    public int ChampionPredictInfo = 0;
    public PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_RESULT ChampionPredictResult = null;

    /// <summary>
    /// Both counts are overwritten by every team guess list reply, while TeamGuessInfo is merged by
    /// key.
    /// </summary>
    public int TeamGuessWinNum  = 0;
    public int TeamGuessLoseNum = 0;
    /// <summary>
    /// Keyed by unique_key. Entries are added or replaced by list and bet replies and are removed
    /// only by OnRestart, so the results of several GetTeamGuessList calls build up here.
    /// </summary>
    public Dictionary<int, PackWorldCup.WorldCupTeamGuessInfo> TeamGuessInfo = new Dictionary<int, PackWorldCup.WorldCupTeamGuessInfo>();
    public PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_RESULT TeamGuessResult = null;

    public PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_LIST FinalGuessList = null;
    public PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_RESULT FinalGuessResult = null;

    public PackWorldCup.B2C_WORLDCUP_GUESS_TOPLIST GuessToplist = null;

    /// <summary>
    /// A lazily built list of rounds. GetTeamRoundInfo and DebugChangeTeamGuessTime both assign it,
    /// and OnRestart does not clear it.
    /// </summary>
    private List<WorldCupTeamRound> _team_round_info = null;

    /// <summary>
    /// Records the last day offset passed to DebugChangeTeamGuessTime.
    /// </summary>
    public int DEBUG_CHANGE_TIME = 0;

    /// <summary>
    /// Rebuilds the round list from DB, then shifts every round's start and end by the given number
    /// of days, and replaces the cache that GetTeamRoundInfo returns. The list is rebuilt from the
    /// DB dates first, so offsets do not add up: calling with 2 and then 3 gives +3, not +5. Only
    /// the round times move; the entries in each round keep their own begin_date and end_date.
    /// </summary>
    public void DebugChangeTeamGuessTime(int day)
    {
        DEBUG_CHANGE_TIME = day;
        // team round
        _team_round_info = new List<WorldCupTeamRound>();
        foreach (var c in DB.WorldCupTeamBaseList)
        {
            // Groups adjacent entries that share a begin_date into one round, so the result
            // depends on the order of DB.WorldCupTeamBaseList. Begin dates A, A, B, A give three
            // rounds: [A, A], [B], [A]. A round's end_time comes from the first entry in its
            // group.
            if (_team_round_info.Count == 0 || _team_round_info[_team_round_info.Count - 1].start_time != c.begin_date)
            {
                WorldCupTeamRound round = new WorldCupTeamRound();
                round.start_time = c.begin_date;
                round.end_time = c.end_date;
                round.competitons = new List<entity.WorldCupTeamBase>();
                _team_round_info.Add(round);
            }

            _team_round_info[_team_round_info.Count - 1].competitons.Add(c);
        }

        // team round
        foreach (var t in _team_round_info)
        {
            // The times are parsed, moved by `day` days and written back as "yyyy-MM-dd HH:mm:ss".
            // With day = -1, every round starts and ends one day earlier.
            DateTime start = TimeUtils.Parse_DateTime(t.start_time);
            DateTime end = TimeUtils.Parse_DateTime(t.end_time);

            DateTime start1 = start.AddDays(day);
            DateTime end1 = end.AddDays(day);
            t.start_time = start1.ToString("yyyy-MM-dd HH:mm:ss");
            t.end_time = end1.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    /// <summary>
    /// Returns null when no list or bet reply has stored this key yet, so callers must check for
    /// null before using the result.
    /// </summary>
    public PackWorldCup.WorldCupTeamGuessInfo GetTeamGuessResult(int unikey)
    {
        PackWorldCup.WorldCupTeamGuessInfo info = null;
        if (!TeamGuessInfo.ContainsKey(unikey))
        {
            info = null;
        }
        else
        {
            info = TeamGuessInfo[unikey];
        }
        return info;
    }

    /// <summary>
    /// Builds the rounds only on the first call, using the same grouping as
    /// DebugChangeTeamGuessTime. Later calls return the same list instance, so a caller that
    /// changes it changes the cache.
    /// </summary>
    public List<WorldCupTeamRound> GetTeamRoundInfo()
    {
        if (_team_round_info == null)
        {
            _team_round_info = new List<WorldCupTeamRound>();
            foreach (var c in DB.WorldCupTeamBaseList)
            {
                if (_team_round_info.Count == 0 || _team_round_info[_team_round_info.Count - 1].start_time != c.begin_date)
                {
                    WorldCupTeamRound round = new WorldCupTeamRound();
                    round.start_time = c.begin_date;
                    round.end_time = c.end_date;
                    round.competitons = new List<entity.WorldCupTeamBase>();
                    _team_round_info.Add(round);
                }

                _team_round_info[_team_round_info.Count - 1].competitons.Add(c);
            }
        }
        return _team_round_info;
    }

    /// <summary>
    /// Clears every field that replies fill in. The round cache and DEBUG_CHANGE_TIME are kept.
    /// </summary>
    public override void OnRestart()
    {
        TimeInfo = null;
        TeamPredictInfo = null;
        TeamPredictResult = null;
        ChampionPredictInfo = 0;
        ChampionPredictResult = null;
        TeamGuessWinNum = 0;
        TeamGuessLoseNum = 0;
        TeamGuessInfo.Clear();
        TeamGuessResult = null;
        FinalGuessList = null;
        FinalGuessResult = null;
        GuessToplist = null;
    }

    /// <summary>
    /// Every handler casts obj to the reply type it was registered for and stores the reply object
    /// itself, not a field-by-field copy.
    /// </summary>
    private void ON_B2C_WORLDCUP_MAIN(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_MAIN msg = (PackWorldCup.B2C_WORLDCUP_MAIN)obj;
        TimeInfo = msg;

        if (EventTimeInfoUpdate != null)
            EventTimeInfoUpdate();
    }

    /// <summary>
    /// The Get methods send an empty request and return at once. The data only arrives later
    /// through the handler, so callers should wait for the event rather than read the field
    /// straight after the call.
    /// </summary>
    public void GetTeamPredictList()
    {
        PackWorldCup.C2B_WORLDCUP_TEAM_PREDICT_LIST msg = new PackWorldCup.C2B_WORLDCUP_TEAM_PREDICT_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_TEAM_PREDICT_LIST, msg);
    }

    private void ON_B2C_WORLDCUP_TEAM_PREDICT_LIST(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_LIST info = (PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_LIST)obj;
        TeamPredictInfo = info;

        if (EventTeamPredictUpdate != null)
            EventTeamPredictUpdate();
    }

    public void TeamPredict(List<int> country_ids)
    {
        PackWorldCup.C2B_WORLDCUP_TEAM_PREDICT_DO msg = new PackWorldCup.C2B_WORLDCUP_TEAM_PREDICT_DO();
        msg.country_ids = country_ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_TEAM_PREDICT_DO, msg);
    }

    /// <summary>
    /// Shows the success tip only. It neither updates TeamPredictInfo nor raises an event, so a
    /// fresh prediction list needs another GetTeamPredictList call.
    /// </summary>
    private void ON_B2C_WORLDCUP_TEAM_PREDICT_DO(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_DO info = (PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_DO)obj;
        BaseMM.notice.ShowTip(Lang.GetString("s_notice_predict_success"));
    }

    public void GetTeamPredictResult()
    {
        PackWorldCup.C2B_WORLDCUP_TEAM_PREDICT_RESULT msg = new PackWorldCup.C2B_WORLDCUP_TEAM_PREDICT_RESULT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_TEAM_PREDICT_RESULT, msg);
    }

    private void ON_B2C_WORLDCUP_TEAM_PREDICT_RESULT(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_RESULT info = (PackWorldCup.B2C_WORLDCUP_TEAM_PREDICT_RESULT)obj;
        TeamPredictResult = info;

        if (EventTeamResultUpdate != null)
            EventTeamResultUpdate();
    }

    /// <summary>
    /// The reply only gives a single country id, which is stored in ChampionPredictInfo rather than
    /// the whole message.
    /// </summary>
    public void GetChampionPredictList()
    {
        PackWorldCup.C2B_WORLDCUP_CHAMPION_PREDICT_LIST msg = new PackWorldCup.C2B_WORLDCUP_CHAMPION_PREDICT_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_CHAMPION_PREDICT_LIST, msg);
    }

    private void ON_B2C_WORLDCUP_CHAMPION_PREDICT_LIST(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_LIST info = (PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_LIST)obj;
        ChampionPredictInfo = info.country_id;
        if (EventChampionPredictUpdate != null)
            EventChampionPredictUpdate();
    }

    public void ChampionPredict(int country_id)
    {
        PackWorldCup.C2B_WORLDCUP_CHAMPION_PREDICT_DO msg = new PackWorldCup.C2B_WORLDCUP_CHAMPION_PREDICT_DO();
        msg.country_id = country_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_CHAMPION_PREDICT_DO, msg);
    }

    /// <summary>
    /// Unlike the team prediction reply, this one stores the chosen country id and raises the same
    /// event as the champion list reply, so views update without a new request.
    /// </summary>
    private void ON_B2C_WORLDCUP_CHAMPION_PREDICT_DO(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_DO msg = (PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_DO)obj;
        ChampionPredictInfo = msg.country_id;
        BaseMM.notice.ShowTip(Lang.GetString("s_notice_predict_success"));

        if (EventChampionPredictUpdate != null)
            EventChampionPredictUpdate();
    }

    public void GetChampionPredictResult()
    {
        PackWorldCup.C2B_WORLDCUP_CHAMPION_PREDICT_RESULT msg = new PackWorldCup.C2B_WORLDCUP_CHAMPION_PREDICT_RESULT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_CHAMPION_PREDICT_RESULT, msg);
    }

    private void ON_B2C_WORLDCUP_CHAMPION_PREDICT_RESULT(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_RESULT info = (PackWorldCup.B2C_WORLDCUP_CHAMPION_PREDICT_RESULT)obj;
        ChampionPredictResult = info;

        if (EventChampionResultUpdate != null)
            EventChampionResultUpdate();
    }

    /// <summary>
    /// The keys are sent as one comma-separated string; for example ["101", "102"] becomes
    /// "101,102", and an empty list sends an empty string.
    /// </summary>
    public void GetTeamGuessList(List<string> unikeys)
    {
        PackWorldCup.C2B_WORLDCUP_TEAM_GUESS_LIST msg = new PackWorldCup.C2B_WORLDCUP_TEAM_GUESS_LIST();
        msg.unique_keys = string.Join(",", unikeys.ToArray());
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_TEAM_GUESS_LIST, msg);
    }

    /// <summary>
    /// Upserts each entry by unique_key. Keys absent from this reply keep their earlier data.
    /// </summary>
    private void ON_B2C_WORLDCUP_TEAM_GUESS_LIST(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_LIST info = (PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_LIST)obj;
        foreach (var d in info.arr_data)
        {
            TeamGuessInfo[d.unique_key] = d;
        }
        TeamGuessWinNum  = info.win_num;
        TeamGuessLoseNum = info.fail_num;

        if (EventTeamGuessUpdate != null)
            EventTeamGuessUpdate();
    }

    /// <summary>
    /// count_id is sent as the country_id of the bet.
    /// </summary>
    public void TeamGuess(int unikey, int count_id, int equip_num)
    {
        PackWorldCup.C2B_WORLDCUP_TEAM_GUESS_BET msg = new PackWorldCup.C2B_WORLDCUP_TEAM_GUESS_BET();
        msg.unique_key = unikey;
        msg.country_id = count_id;
        msg.equip_num = equip_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_TEAM_GUESS_BET, msg);
    }

    /// <summary>
    /// Upserts the single returned entry and reuses EventTeamGuessUpdate, so list views refresh the
    /// same way they do after a list reply.
    /// </summary>
    private void ON_B2C_WORLDCUP_TEAM_GUESS_BET(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_BET info = (PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_BET)obj;
        TeamGuessInfo[info.data.unique_key] = info.data;

        BaseMM.notice.ShowTip(Lang.GetString("s_notice_predict_success"));

        if (EventTeamGuessUpdate != null)
            EventTeamGuessUpdate();
    }

    public void GetTeamGuessResult()
    {
        PackWorldCup.C2B_WORLDCUP_TEAM_GUESS_RESULT msg = new PackWorldCup.C2B_WORLDCUP_TEAM_GUESS_RESULT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_TEAM_GUESS_RESULT, msg);
    }

    private void ON_B2C_WORLDCUP_TEAM_GUESS_RESULT(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_RESULT info = (PackWorldCup.B2C_WORLDCUP_TEAM_GUESS_RESULT)obj;
        TeamGuessResult = info;

        if (EventTeamGuessResultUpdate != null)
            EventTeamGuessResultUpdate();
    }

    /// <summary>
    /// The reply handler expects the slots with order_by 19 to 25 to be present, because it looks
    /// them up by key.
    /// </summary>
    public void GetFinalGuessList()
    {
        PackWorldCup.C2B_WORLDCUP_FINAL_GUESS_LIST msg = new PackWorldCup.C2B_WORLDCUP_FINAL_GUESS_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_FINAL_GUESS_LIST, msg);
    }

    /// <summary>
    /// Each entry is indexed by order_by; if order_by repeats, the later entry wins. A missing
    /// target slot in the switch below makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    private void ON_B2C_WORLDCUP_FINAL_GUESS_LIST(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_LIST info = (PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_LIST)obj;

        // 为保持数据显示正常，先按照order_by顺序排序数据
        Dictionary<int, PackWorldCup.WorldCupFinalGuessInfo> orderMap = new Dictionary<int, PackWorldCup.WorldCupFinalGuessInfo>();
        foreach (var d in info.arr_data)
        {
            orderMap[d.order_by] = d;
        }
        
        FinalGuessList = info;
        // Fills bracket slots from earlier picks. Slots 11 and 12 feed 19, 13 and 14 feed 20, and
        // so on up to 23 and 24, which feed 25. An odd order_by fills the target's country_id1 and
        // an even one fills country_id2. Order_by values outside 11–24 are skipped.
        foreach (var d in FinalGuessList.arr_data)
        {
            switch (d.order_by)
            {
                case 11: CheckFinalUnfillResult(d, orderMap[19], true); break;
                case 12: CheckFinalUnfillResult(d, orderMap[19],false ); break;
                case 13: CheckFinalUnfillResult(d, orderMap[20],true ); break;
                case 14: CheckFinalUnfillResult(d, orderMap[20],false ); break;
                case 15: CheckFinalUnfillResult(d, orderMap[21],true ); break;
                case 16: CheckFinalUnfillResult(d, orderMap[21],false ); break;
                case 17: CheckFinalUnfillResult(d, orderMap[22],true ); break;
                case 18: CheckFinalUnfillResult(d, orderMap[22],false ); break;
                case 19: CheckFinalUnfillResult(d, orderMap[23],true ); break;
                case 20: CheckFinalUnfillResult(d, orderMap[23],false ); break;
                case 21: CheckFinalUnfillResult(d, orderMap[24],true ); break;
                case 22: CheckFinalUnfillResult(d, orderMap[24],false ); break;
                case 23: CheckFinalUnfillResult(d, orderMap[25],true ); break;
                case 24: CheckFinalUnfillResult(d, orderMap[25],false ); break;
            }
        }

        if (EventFinalGuessListUpdate != null)
            EventFinalGuessListUpdate();
    }

    /// <summary>
    /// order_by is sent so that the bet reply can be matched back to its slot in FinalGuessList.
    /// </summary>
    public void FinalGuess(int unikey, int count_id, int equip_num, int order_by)
    {
        PackWorldCup.C2B_WORLDCUP_FINAL_GUESS_BET msg = new PackWorldCup.C2B_WORLDCUP_FINAL_GUESS_BET();
        msg.unique_key = unikey;
        msg.country_id = count_id;
        msg.equip_num = equip_num;
        msg.order_by = order_by;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_FINAL_GUESS_BET, msg);
    }

    /// <summary>
    /// Expects FinalGuessList to have been set by an earlier list reply. The stored slot is
    /// replaced by the returned data, but CheckFinalUnfillResult is not run again, so later slots
    /// only pick up the new choice after the next GetFinalGuessList reply.
    /// </summary>
    private void ON_B2C_WORLDCUP_FINAL_GUESS_BET(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_BET info = (PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_BET)obj;

        int found_idx = -1;
        for (int idx = 0; idx < FinalGuessList.arr_data.Count; ++idx)
        {
            if (FinalGuessList.arr_data[idx].order_by == info.data.order_by)
            {
                found_idx = idx;
                break;
            }
        }

        // When no slot matches, the error is logged and the event is still raised, with the list
        // left unchanged.
        if (found_idx < 0)
        {
            Log.LogError("final guess not found, order_by: {0}", new object[] { info.data.order_by });
        }
        else
        {
            FinalGuessList.arr_data[found_idx] = info.data;
        }

        if (EventFinalGuessListUpdate != null)
            EventFinalGuessListUpdate();
    }

    /// <summary>
    /// Its reply is stored in FinalGuessResult and announced with EventFinalGuessResultUpdate.
    /// </summary>
    public void GetFinalResult()
    {
        PackWorldCup.C2B_WORLDCUP_FINAL_GUESS_RESULT msg = new PackWorldCup.C2B_WORLDCUP_FINAL_GUESS_RESULT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_FINAL_GUESS_RESULT, msg);
    }

    private void ON_B2C_WORLDCUP_FINAL_GUESS_RESULT(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_RESULT info = (PackWorldCup.B2C_WORLDCUP_FINAL_GUESS_RESULT)obj;
        FinalGuessResult = info;

        if (EventFinalGuessResultUpdate != null)
            EventFinalGuessResultUpdate();
    }

    /// <summary>
    /// Requests the ranking that ON_B2C_WORLDCUP_GUESS_TOPLIST stores in GuessToplist.
    /// </summary>
    public void GetTopList()
    {
        PackWorldCup.C2B_WORLDCUP_GUESS_TOPLIST msg = new PackWorldCup.C2B_WORLDCUP_GUESS_TOPLIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WORLDCUP_GUESS_TOPLIST, msg);
    }

    private void ON_B2C_WORLDCUP_GUESS_TOPLIST(object obj)
    {
        PackWorldCup.B2C_WORLDCUP_GUESS_TOPLIST info = (PackWorldCup.B2C_WORLDCUP_GUESS_TOPLIST)obj;
        GuessToplist = info;

        if (EventTopListUpdate != null)
            EventTopListUpdate();
    }

    /// <summary>
    /// Copies the pick in old into one side of next, but only when old has a positive country_id
    /// and that side of next is still null. For example, if old.country_id is 7, is_country1 is
    /// true and next.country_id1 is null, then country_id1 becomes 7. If country_id1 already holds
    /// 3, it stays 3. If old.country_id is null or at most 0, nothing changes.
    /// </summary>
    private void CheckFinalUnfillResult(PackWorldCup.WorldCupFinalGuessInfo old, PackWorldCup.WorldCupFinalGuessInfo next, bool is_country1)
    {
        if (!old.country_id.HasValue || old.country_id.Value <= 0)
        {
            return;
        }

        if (is_country1)
        {
            if (!next.country_id1.HasValue)
                next.country_id1 = old.country_id.Value;
        }
        else
        {
            if (!next.country_id2.HasValue)
                next.country_id2 = old.country_id.Value;
        }
    }
}
