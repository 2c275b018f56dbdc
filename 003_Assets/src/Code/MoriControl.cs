/*
 * Runs a scene behavior registered under the final-war scene sort id. It opens panels in response
 * to model events and answers the scene system's questions about titles, camps, relive options and
 * UI modes. OnAppInit subscribes to the model's end and score-list events. The score-list handler
 * caches the aoi ids ranked 3 or better, and HasTmpTitle reads that cache when the object system
 * refreshes titles. EnterScene records whether the scene id is 90008 and opens the score and
 * countdown panels. LeaveScene reports rank outcomes to direct_gift, clears the model and drops
 * the panel references, while Update polls nearby targets to show or hide the near-target panel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

internal class MoriControl : SceneBehavior
{
    public MoriModel model;
    private TimeCountDownPanel _count_panel;
    private MoriResultPanel _result_panel;
    private MoriScorePanel _score_panel;
    private MoriEnterPanel _enter_panel;
    private MoriHelpPanel _help_panel;
    private NearTargetPanel _near_target_panel;
    /// <summary>
    /// Holds the aoi ids of score-list entries whose rank is 3 or lower; it is rebuilt on each
    /// score-list update and read by HasTmpTitle.
    /// </summary>
    private List<int> _rank_top3_aoi_ids = new List<int>();

    /// <summary>
    /// Set in EnterScene from the scene id and later used by LeaveScene to decide which ranks are
    /// reported.
    /// </summary>
    private bool _is_dianfeng;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_FINALWAR, this);
        model.EventEnd += HandleEventWarEnd;
        model.EventScorelistUpdate += HandleEventScorelistUpdate;
    }

    private void HandleEventScorelistUpdate()
    {
        // Cleared first so that ids from an earlier list never carry over; if ScoreList is null
        // the set stays empty and no object gets the title.
        _rank_top3_aoi_ids.Clear();
        if (model.ScoreList != null)
        {
            using (var enumerator = model.ScoreList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var score = enumerator.Current;
                    if (score.rank > 3)
                    {
                        continue;
                    }
                    _rank_top3_aoi_ids.Add(score.aoi_id);
                }
            }
        }
        // Called only after the set is rebuilt, so titles are re-evaluated against the new ranks.
        PluginMM.obj.RefreshTmpTitle();
    }

    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        if (obj != null && _rank_top3_aoi_ids.Contains(obj.Data.aoi_id))
        {
            title_id = 10014;
        }
        else
        {
            title_id = 0;
        }
        // Always returns true, so a title id of 0 is what means no title; only objects in the
        // cached set get 10014.
        return true;
    }

    public void ShowHelpPanel()
    {
        ShowPanel<MoriHelpPanel>(ref _help_panel, true);
    }

    public void Enter()
    {
        // A rank of 0 counts as unranked, so only ranks 1 to 200 open the enter panel; for
        // example, 150 opens it, while 0 or 201 shows the tip formatted with 200.
        if (model.TiantiRank != 0 && model.TiantiRank <= 200)
        {
            ShowPanel<MoriEnterPanel>(ref _enter_panel, true);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("500683", 200), false, false);
        }
    }

    public void HandleEventWarEnd()
    {
        ShowPanel<MoriResultPanel>(ref _result_panel, true);
    }

    public override void EnterScene()
    {
        _is_dianfeng = (PluginMM.scene.model.scene_id == 90008);
        ShowPanel<MoriScorePanel>(ref _score_panel, true);
        InitCountDownPanel();
    }

    public override void LeaveScene()
    {
        Log.LogInfo("LeaveScene:Mang: myscore.rank = {0}, dianfeng = {1}", model.SelfScore.rank, _is_dianfeng);
        // Without a result nothing is reported. In scene 90008, rank 2 or 3 passes 7 to SetFailed;
        // in other scenes only rank 2 does, passing 9.
        if (model.Result != null)
        {
            if (_is_dianfeng)
            {
                if (model.SelfScore.rank == 2 || model.SelfScore.rank == 3)
                {
                    PluginMM.direct_gift.SetFailed(7);
                }
            }
            else
            {
                if (model.SelfScore.rank == 2)
                {
                    PluginMM.direct_gift.SetFailed(9);
                }
            }
        }
        // Cleared only after the checks above, because they read Result and SelfScore from the
        // model.
        model.Clear();
        _count_panel = null;
        _result_panel = null;
        _score_panel = null;
        _enter_panel = null;
        _help_panel = null;
        _near_target_panel = null;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.Empire;
    }

    public override ReliveConf GetShowRelive()
    {
        var conf = new ReliveConf();
        conf.MoneyRelive = false;
        return conf;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType result;
        // The camp depends only on zhenyin: different values make an enemy and equal values make a
        // friend.
        if (self.zhenyin != target.zhenyin)
        {
            result = ObjCampType.Enemy;
        }
        else
        {
            result = ObjCampType.Friend;
        }
        return result;
    }

    public override void OnClickLeave()
    {
        ConfirmLeave();
    }

    private void ConfirmLeave()
    {
        // Recomputed from the current scene id instead of using _is_dianfeng; scene 90008 shows
        // string 500322 and every other scene shows 500323.
        var is_dianfeng = (PluginMM.scene.model.scene_id == 90008);
        var flag = !is_dianfeng;
        string str;
        if (flag)
        {
            str = Lang.GetString("500323");
        }
        else
        {
            str = Lang.GetString("500322");
        }
        // The behavior is left only from the yes callback; the no choice does nothing.
        CommonMessagePanel.ShowYesNo("", str, () => PluginMM.scene.LeaveCurrentBehaviour(), null, "", 0);
    }

    public override void Update()
    {
        // The whole update is skipped unless the named frequency check with interval 1000 passes.
        var flag4 = !TimeUtils.CheckFreq("after_war_end_show_target_panel", 1000);
        if (flag4)
        {
            return;
        }
        var main_role = PluginMM.mainRole.GetMainRole();
        if (main_role == null)
        {
            return;
        }
        // Once a result exists, the panel is hidden and no target search runs.
        var flag = model.Result != null;
        if (flag)
        {
            ShowPanel<NearTargetPanel>(ref _near_target_panel, false);
            return;
        }
        var enemies = PluginMM.obj.FindAttackTargets(main_role, null, 12f, true);
        var flag5 = enemies == null || enemies.Count < 1;
        if (flag5)
        {
            ShowPanel<NearTargetPanel>(ref _near_target_panel, false);
            return;
        }
        using (var enumerator = enemies.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var target = enumerator.Current;
                // Only players or robots with appear data are considered, and the first match
                // decides the panel: a bianshen target shows purple, otherwise a target ranked 3
                // or better shows yellow; if nothing matches, the panel is hidden after the loop.
                var flag7 = ObjUtils.IsPlayerOrRobot(target.Data.aoi_type) && target.Data.appear != null;
                if (!flag7)
                {
                    continue;
                }
                if (target.IsBianshen)
                {
                    ShowPanel<NearTargetPanel>(ref _near_target_panel, true);
                    _near_target_panel.SetTarget(target, NearTargetPanel.BGStyle.purple, null);
                    return;
                }
                var flag6 = model.GetScoreRank(target.Data.aoi_id) > 3;
                if (!flag6)
                {
                    ShowPanel<NearTargetPanel>(ref _near_target_panel, true);
                    _near_target_panel.SetTarget(target, NearTargetPanel.BGStyle.yellow, null);
                    return;
                }
            }
        }
        ShowPanel<NearTargetPanel>(ref _near_target_panel, false);
    }

    private void InitCountDownPanel()
    {
        // If there is no game info for id 9, an error is logged and no countdown is shown.
        var gameInfo = PluginMM.team.model.GetGameInfo(9u);
        var flag3 = gameInfo == null;
        int server_timestamp;
        if (flag3)
        {
            Log.LogError("GameInfo == nil");
            return;
        }
        // Milliseconds are divided by 1000 before subtracting, so for example an end_time of 1000
        // with a current time of 940 leaves 60 for the MM:SS panel.
        server_timestamp = (int)(TimeUtils.GetServerTimeMs() / 1000L);
        int end_time = (int)gameInfo.time_info.end_time;
        int end_secs = end_time - server_timestamp;
        // If the time has already run out, no new countdown starts and any existing panel is
        // hidden; the completion callback does nothing.
        bool flag4 = end_secs > 0;
        if (flag4)
        {
            _count_panel = TimeCountDownPanel.ShowMMSS(null, end_secs, delegate
            {
            }, true);
        }
        else if (_count_panel != null)
        {
            _count_panel.Hide();
        }
    }
}
