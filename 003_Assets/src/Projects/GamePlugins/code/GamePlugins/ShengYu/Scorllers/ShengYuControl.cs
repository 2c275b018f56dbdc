/*
 * Runs the client side of a ranked scene battle. Model events drive the UI: entering the scene
 * clears the guess data, a result update opens the result panel, and a score-list update rebuilds
 * the set of top-three players used for temporary titles. EnterScene opens the score, buffer and
 * countdown panels. Update, once a second, shows a near-target prompt for the first nearby player
 * worth attacking. The entry and guess checks use the model's prepare and finish times to decide
 * which panel or tip to show. OnAppInit must run before the model's events fire, so handlers exist
 * when they do.
 */
using System.Collections.Generic;
using UnityEngine;

partial class ShengYuControl : SceneBehavior
{
    /// <summary>
    /// Every handler reads this model, and OnAppInit subscribes to its events, so it must be
    /// assigned before OnAppInit runs.
    /// </summary>
    public ShengYuModel model = null;
    /// <summary>
    /// Each panel field is handed to ShowPanel by reference. LeaveScene resets only the enter,
    /// score and count fields; the others keep their values across scene visits.
    /// </summary>
    private ShengyuScorePanel _score_panel = null;
    private ShengyuEnterPanel _enter_panel = null;
    private TimeCountDownPanel _count_panel = null;
    private ShengyuResultPanel _result_panel = null;
    private NearTargetPanel _near_target_panel = null;
    private ShengyuHelpPanel _help_panel = null;
    private ShengyuBufferPanel _buffer_panel = null;
    private ShengyuGuessPanel _guess_panel = null;

    /// <summary>
    /// Cleared and refilled on every score-list update; HasTmpTitle checks membership by aoi id.
    /// </summary>
    private List<int> _rank_top3_aoi_ids = new List<int>();   // 排名前3的角色aoiid列表

    public override void OnAppInit()
    {
        // Registers this behaviour under the battle's scene sort id, then hooks the scene-entry
        // event and two model events.
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SHENYUWAR, this);
        PluginMM.scene.model.RecvEnterSceneEvent += HandleRecvEnterSceneEvent;
        model.EventResultUpdate += HandleEventWarEnd;
        model.EventScoreListUpdate += HandleEventScorelistUpdate;
    }

    /// <summary>
    /// 进入场景
    /// </summary>
    void HandleRecvEnterSceneEvent()
    {
        model.ClearCaixiangInfo();
    }

    /// <summary>
    /// 排行榜更新
    /// </summary>
    void HandleEventScorelistUpdate()
    {
        // Clearing first means a null ScoreList leaves the set empty, so no one keeps a top-three
        // title.
        _rank_top3_aoi_ids.Clear();
        if (model.ScoreList != null)
        {
            foreach (var score in model.ScoreList.top5score)
            {
                // Filters by rank value, not list position. With ranks 1, 2, 3, 4, 5 the first
                // three aoi ids are kept; two entries both ranked 3 would both be added.
                if (score.rank > 3) continue;
                _rank_top3_aoi_ids.Add(score.aoi_id);
            }
        }
        PluginMM.obj.RefreshTmpTitle();
    }

    /// <summary>
    /// 场景是否匹配
    /// </summary>
    public bool IsCurrentShengyuScene()
    {
        // True only for sort ids 44 and 45, read straight from the current scene base.
        return PluginMM.scene.model.scene_base.scene_sort_id == 44 || PluginMM.scene.model.scene_base.scene_sort_id == 45;
    }

    /// <summary>
    /// Always returns true. A title_id of 0 means no title is shown, and the top-three title takes
    /// priority over the shield title.
    /// </summary>
    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        title_id = 0;

        // Without SimpleInfo or an object there is nothing to match, so the result is true with
        // title 0.
        if (model.SimpleInfo == null || obj == null)
        {
            return true;
        }

        // 给前3名称号
        if (_rank_top3_aoi_ids.Contains(obj.Data.aoi_id))
        {
            title_id = 10014;
            return true;
        }

        // 护盾
        PackShenYuWar.ShenYuWarRoleScore score = model.GetRankData(obj.Data.aoi_id);
        // The shield title needs rank data with a non-null unique_key that also appears in
        // SimpleInfo's unique_keys list.
        bool flag = score != null && score.unique_key != null && model.SimpleInfo.unique_keys != null && model.SimpleInfo.unique_keys.Contains(score.unique_key) == true;
        if (flag)
        {
            title_id = 10023;
        }

        return true;
    }

    /// <summary>
    /// 显示帮助
    /// </summary>
    public void ShowHelpPanel()
    {
        ShowPanel<ShengyuHelpPanel>(ref _help_panel);
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    public void HandleEventWarEnd()
    {
        // result
        ShowPanel<ShengyuResultPanel>(ref _result_panel);
    }

    public override void EnterScene()
    {
        // Score and buffer panels open before the countdown, which depends only on the time info.
        ShowPanel<ShengyuScorePanel>(ref _score_panel);
        ShowPanel<ShengyuBufferPanel>(ref _buffer_panel);

        InitCountDownPanel();
    }

    public override void LeaveScene()
    {
        _enter_panel = null;
        // The model is cleared on leave, so any rank, result or time data from this visit is gone
        // on the next entry.
        model.Clear();
        _score_panel = null;
        _count_panel = null;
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
        ObjCampType result = ObjCampType.Enemy;
        // Camp depends only on equal zhenyin values. Anyone on a different value is an enemy,
        // whatever their other relations.
        if (self.zhenyin == target.zhenyin)
        {
            result = ObjCampType.Friend;
        }
        return result;
    }

    public override void OnClickLeave()
    {
        this.ConfirmLeave();
    }

    void ConfirmLeave()
    {
        var title = Lang.GetString(929);

        string info = Lang.GetString(928);

        // Only the Yes branch has a callback; No passes null and just closes the dialog.
        CommonMessagePanel.ShowYesNo(title, info, delegate ()
        {
            // 退出
            PluginMM.scene.LeaveCurrentBehaviour();

        }, null);
    }

    public override void Update()
    {
        // Update runs every frame, but its body runs at most once per 1000-unit interval under
        // this key.
        if (TimeUtils.CheckFreq(PackDefine.kShengYuDistCheckFreqKey, 1000) == true)
        {
            ObjBehaviour main = PluginMM.mainRole.GetMainRole();
            if (main == null)
            {
                return;
            }

            // Once a result exists, the prompt is hidden on each tick and no target search runs.
            if (model.Result != null)
            {
                ShowPanel<NearTargetPanel>(ref _near_target_panel, false);
                return;
            }

            // Searches attack targets within 12.0 of the main role. Objects are checked in list
            // order and the first match wins. For each object the checks run in order: puppet
            // avatar, then rank of 3 or better, then shield key.
            IList<ObjBehaviour> objs = PluginMM.obj.FindAttackTargets(main, null, 12.0f);
            if (objs != null && objs.Count > 0)
            {
                foreach (var obj in objs)
                {
                    if (ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type) == false || obj.Data.appear == null)
                    {
                        continue;
                    }

                    // 木偶
                    var data = obj.Data.appear as RoleAppearData;
                    if (data == null)
                    {
                        continue;
                    }
                    // A positive tmp_avatar_id marks the puppet case; it is checked before any
                    // rank data is fetched.
                    if (data.tmp_avatar_id > 0)
                    {
                        ShowPanel<NearTargetPanel>(ref _near_target_panel);
                        _near_target_panel.SetTarget(obj, NearTargetPanel.BGStyle.yellow, "PVP_GetBlocks");
                        return;
                    }

                    // 魔王
                    PackShenYuWar.ShenYuWarRoleScore score = model.GetRankData(obj.Data.aoi_id);
                    if (score == null)
                    {
                        continue;
                    }
                    if (score.rank <= 3)
                    {
                        ShowPanel<NearTargetPanel>(ref _near_target_panel);
                        _near_target_panel.SetTarget(obj, NearTargetPanel.BGStyle.yellow, "PVP_GetTreasure");
                        return;
                    }

                    // 护盾
                    bool flag = score.unique_key != null && model.SimpleInfo != null && model.SimpleInfo.unique_keys != null && model.SimpleInfo.unique_keys.Contains(score.unique_key);
                    if (flag)
                    {
                        ShowPanel<NearTargetPanel>(ref _near_target_panel);
                        _near_target_panel.SetTarget(obj, NearTargetPanel.BGStyle.yellow, "PVP_10046");//获得屏障
                        return;
                    }
                }

                // Reached only when no object matched; the prompt is hidden.
                ShowPanel<NearTargetPanel>(ref _near_target_panel, false);

            }
            else
            {
                ShowPanel<NearTargetPanel>(ref _near_target_panel, false);
            }
        }
    }

    /// <summary>
    /// 初始化倒计时面板
    /// </summary>
    void InitCountDownPanel()
    {
        // Reads time info from PluginMM.sheng_yu.model rather than the model field.
        var time_info = PluginMM.sheng_yu.model.TimeInfo;
        if (time_info != null)
        {
            int finishTime = time_info.finish_time;
            // Server milliseconds are divided down to whole seconds. If finish_time is 1000 and
            // now is 940, remainTime is 60 and the panel shows MM:SS from 60 seconds.
            int now = (int)(TimeUtils.GetServerTimeMs() / 1000);
            int remainTime = finishTime - now;

            if (remainTime > 0)
            {
                // The finish callback is empty, so nothing happens here when the countdown reaches
                // zero.
                _count_panel = TimeCountDownPanel.ShowMMSS(null, remainTime, delegate ()
                {
                }, true);
            }
            else if (_count_panel != null)
            {
                // Once time has run out, only an already-created panel is hidden.
                _count_panel.Hide();
            }
        }
        else
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(909));
        }
    }

    /// <summary>
    /// 检查功能是否开启
    /// </summary>
    public void CheckIsOpen()
    {
        bool flag = PluginMM.func_open.IsFuncOpen(entity.OpenFuncDefs.ID_FOR_LAST_WAR);
        if (flag == false)
        {
            // 未开启
            BaseMM.notice.ShowTip(Lang.GetString(291));
            return;
        }

        // 连接PK服务器
        PluginMM.dynamic_pk.ConnectPkServer(entity.Statics.PK_GAME_TYPE_ID_SHENYU_WAR, ConnectedCallBack);
    }

    void ConnectedCallBack()
    {
        ShowPanel<ShengyuEnterPanel>(ref _enter_panel);
    }

    /// <summary>
    /// 显示活动玩法面板
    /// </summary>
    public void ShowCaixiangPanel()
    {
        int now = TimeUtils.GetServerTimeSec();
        // Guessing is allowed only outside the battle window: at or before prepare_time, or at or
        // after finish_time. Both boundary seconds also pass IsCanEnter, so at now equal to
        // prepare_time both are true.
        bool flag = model.TimeInfo != null && (now <= model.TimeInfo.prepare_time || now >= model.TimeInfo.finish_time);
        if (flag)
        {
            flag = PluginMM.func_open.IsFuncOpen(entity.OpenFuncDefs.ID_FOR_LAST_WAR);
            if (flag)
            {
                flag = (model.CaixiangInfo != null && model.CaixiangInfo.hot_guess != null && model.CaixiangInfo.hot_guess.Count > 0);
                if (flag)
                {
                    ShowPanel<ShengyuGuessPanel>(ref _guess_panel);
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString(934));
                }
            }
            else
            {
                // The tip for a locked feature is formatted with the level required to unlock it.
                BaseMM.notice.ShowTip(Lang.GetString(933, PluginMM.func_open.GetLevelLimit(entity.OpenFuncDefs.ID_FOR_LAST_WAR)));
            }
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(932));
        }
    }

    public bool IsCanEnter()
    {
        var now = TimeUtils.GetServerTimeSec();
        // The window is inclusive at both ends. With prepare 100 and finish 200, any now from 100
        // to 200 returns true, and a null TimeInfo returns false.
        return model.TimeInfo != null && now >= model.TimeInfo.prepare_time && now <= model.TimeInfo.finish_time;
    }
}
