/*
 * Runs a camp-based battle scene. Enter checks the player's titles 2701–2703, the matching time
 * windows in the model and the team's finish flag, then connects to a pk server. Its callback
 * shows a bless panel and then enters the game. EnterScene sets the camera, shows the score panel
 * and hooks EndGame to the model's finish event. LeaveScene unhooks it and clears the model.
 * EndGame shows the result panel at most once per scene visit, because _result_panel is reset on
 * both entering and leaving.
 */
using UnityEngine;
using PackFuzhan;

class FuzhanControl : SceneBehavior
{
    public FuzhanModel model;
    FuzhanScorePanel _score_panel;
    /// <summary>
    /// Non-null once the result panel has been shown during the current visit. EndGame uses it to
    /// skip showing the panel again.
    /// </summary>
    FuzhanResultPanel _result_panel;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(60, this);
    }
    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        title_id = 0;
        return false;
    }
    public override void EnterScene()
    {
        PluginMM.camera.LockView.distance = 24.9f;
        PluginMM.camera.LockView.angle_x = 33.3f;
        PluginMM.camera.LockView.angle_y = 0.8f;
        PluginMM.camera.LockView.offset_y = 1.2f;

        ShowPanel(ref _score_panel);
        _result_panel = null;

        // Subscribing first and then checking _finish_info covers both cases: finish info that
        // arrives later fires the event, and finish info that arrived before entering is handled
        // right away.
        model.OnReceiveFinishInfo += EndGame;

        if (model._finish_info != null)
            EndGame();
    }
    public override bool IsCanAttack(ObjBehaviour target, bool alert_msg)
    {
        // Only targets whose zhenyin is 5 are protected. Every other target can be attacked, even
        // one GetCamp reports as Friend.
        if (target.Data.zhenyin != 5)
        {
            return true;
        }
        return false;
    }
    public override void LeaveScene()
    {
        // Without this, the handler from each visit would stay attached to the model after the
        // scene is left.
        model.OnReceiveFinishInfo -= EndGame;

        _result_panel = null;
        model.Clear();
    }
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.Empire;
    }

    public override ReliveConf GetShowRelive()
    {
        ReliveConf config = new ReliveConf();
        config.MoneyRelive = false;
        return config;
    }
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        string campTitle = "";
        if (obj.Data.wanfa_data != null)
        {
            // The camp title is the star count, or an empty string when the object has no
            // wanfa_data.
            campTitle = obj.Data.wanfa_data.star_num.ToString();
        }
           
        return campTitle;
    }
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType camp = ObjCampType.Enemy;
        bool same_group = self.zhenyin == target.zhenyin;
        
        // Zhenyin 5 on either side always means Friend. For example, self 5 and target 2 gives
        // Friend, self 1 and target 2 gives Enemy, and both 3 gives Friend.
        if ((self.zhenyin == 5)
            || target.zhenyin == 5)
        {
            camp = ObjCampType.Friend;
        }
        else
        {
            if (same_group)
                camp = ObjCampType.Friend;
            else
                camp = ObjCampType.Enemy;
        }

        return camp;
    }
    public override void OnClickLeave()
    {
        var title = "";
        var msg = Lang.GetString(659624);
        CommonMessagePanel.ShowYesNo(title, msg, () =>
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }, null);
    }
    public override bool OnPressBack()
    {
        // After finish info has arrived, back leaves at once. Before that it asks for
        // confirmation. Either way it returns true, so the press counts as handled.
        if (model._finish_info != null)
        {
            PluginMM.scene.LeaveCurrentBehaviour();
            return true;
        }

        OnClickLeave();
        return true;
    }

    public void Enter()
    {
        if (!PluginMM.title.model.isHave(2701)
            && !PluginMM.title.model.isHave(2702)
            && !PluginMM.title.model.isHave(2703))
        {
            BaseMM.notice.ShowTip(Lang.GetString(659652), false, false);
            return;
        }
        // Missing time info returns without showing a tip, unlike the other refusals.
        if (model._time_info == null)
        {
            return;
        }

        var time = TimeUtils.GetServerTimeSec();
        // Every title the player holds must have its window containing the current time. A player
        // with 2701 and 2702 must be inside both time1 and time2. Both bounds are inclusive, so a
        // time equal to prepare_time or end_time passes.
        bool can = true;
        if (PluginMM.title.model.isHave(2701))
        {
            var time_info = model._time_info.time1;
            if (time < time_info.prepare_time || time > time_info.end_time)
                can = false;
        }
        if (PluginMM.title.model.isHave(2702))
        {
            var time_info = model._time_info.time2;
            if (time < time_info.prepare_time || time > time_info.end_time)
                can = false;
        }
        if (PluginMM.title.model.isHave(2703))
        {
            var time_info = model._time_info.time3;
            if (time < time_info.prepare_time || time > time_info.end_time)
                can = false;
        }

        if (!can)
        {
            BaseMM.notice.ShowTip(Lang.GetString(659700), false, false);
            return;
        }

        if (PluginMM.team.model._is_fuzhan_finish)
        {
            BaseMM.notice.ShowTip(Lang.GetString(659744), false, false);
            return;
        }

        // Entry continues asynchronously in ConnectedCallBack once the connection is made.
        PluginMM.dynamic_pk.ConnectPkServer(24, ConnectedCallBack);
    }
    void ConnectedCallBack()
    {
        // The finish flag is checked again because it can change while the connection is being
        // made.
        if (PluginMM.team.model._is_fuzhan_finish)
            return;
        PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.Fuzhan, () =>
        {
            PluginMM.dynamic_pk.EnterGame(80001, false);
        });
    }
    public bool CanEnter()
    {
        if (model._time_info == null)
        {
            return false;
        }

        var time = TimeUtils.GetServerTimeSec();
        // Only the first held title is checked, in the order 2701, 2702, 2703. So a holder of 2701
        // and 2702 is judged by time1 alone. This method does not look at the team finish flag.
        bool can = false;
        if (PluginMM.title.model.isHave(2701))
        {
            var time_info = model._time_info.time1;
            if (time < time_info.prepare_time || time > time_info.end_time)
                can = false;
            else
                can = true;
        }
        else if (PluginMM.title.model.isHave(2702))
        {
            var time_info = model._time_info.time2;
            if (time < time_info.prepare_time || time > time_info.end_time)
                can = false;
            else
                can = true;
        }
        else if (PluginMM.title.model.isHave(2703))
        {
            var time_info = model._time_info.time3;
            if (time < time_info.prepare_time || time > time_info.end_time)
                can = false;
            else
                can = true;
        }
        else
        {
            can = false;
        }
        return can;
    }
    void EndGame()
    {
        if (_result_panel != null)
            return;
        _result_panel = FuzhanResultPanel.ShowPanel();
    }
}
