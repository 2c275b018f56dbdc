/*
 * Scene behavior for an activity tollgate. EnterScene resets the end and win flags and stores the
 * entry time. ScenarioEndGame records the outcome, which GetPkResult and CanAction then read.
 * ScenarioShowRewards uses that outcome: on a win it sends the finish message, builds rewards from
 * the DB table and shows a pass panel whose callback leaves the scene; on a loss it leaves at
 * once. GetCamp decides hostility by aoi_type after swapping owned objects for their master.
 */
using System.Collections;
using System.Collections.Generic;

using GamePlugins;

using entity;


class ActTollgateSceneControl : SceneBehavior
{
    private Task _do_entry_task;
    private Task _do_open_mpanel_task;

    /// <summary>
    /// Static, so it is shared by all instances; in this code only ToString reads it.
    /// </summary>
    private static int _inst_count = 0;
    private bool _in_tollgate;
    /// <summary>
    /// Public and static, so the whole scene shares one attack switch; EnterScene resets it to
    /// true.
    /// </summary>
    public static bool ScenarioAttack = true;
    private bool _is_win;
    /// <summary>
    /// Set by ScenarioEndGame; once true, CanAction blocks actions and GetPkResult reports Win or
    /// Failed from _is_win.
    /// </summary>
    private bool _is_end;

    public override string ToString()
    {
        return string.Format("横版活动副本控制{0}", _inst_count);
    }

    public override bool IsCanAttack()
    {
        return ScenarioAttack;
    }

    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    public override MainUIMode GetMainUIMode()
    {
        VFWatcher.OnHit(this, "ActTollgateSceneControl.GetMainUIMode");
        return MainUIMode.Zombie;
    }

    /// <summary>
    /// The pause handler checks IsActive, so the subscription only has an effect while this
    /// behavior is current.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(64, this);
        App.OnApplicationPauseEvent += OnAppPause;
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "ActTollgateSceneControl.EnterScene");

        ScenarioAttack = true;
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.enter_scene, "main", true);
        Log.LogInfo("entered base scene");

        // Reset on each entry so a previous run's result does not reach GetPkResult or CanAction.
        _in_tollgate = true;
        _is_end = false;
        _is_win = false;

        PluginMM.mainRole.CheckUnderHorse();
        PluginMM.small_map.AddLocalBossItem();
        // Start time that ScenarioShowRewards uses to work out the clear time.
        PluginMM.acttollgate.model.enter_tollgte_mtime = TimeUtils.GetGameTimeMs();
        TollgateHarmPanel.StartCalHarm();
    }

    public override void LeaveScene()
    {
        _in_tollgate = false;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // An object with a nonzero master_aoi_id is judged by its master's data when the master is
        // found, otherwise by its own.
        if (self.master_aoi_id != 0)
        {
            var p = PluginMM.obj.GetObject(self.master_aoi_id, false);
            if (p != null)
            {
                self = p.Data;
            }
        }
        if (target.master_aoi_id != 0)
        {
            var p = PluginMM.obj.GetObject(target.master_aoi_id, false);
            if (p != null)
            {
                target = p.Data;
            }
        }

        // Self of type 5 or 10 is hostile to any target not of type 5; any other self is hostile
        // only to type 5. For example, self 10 against target 5 gives Friend, self 10 against 3
        // gives Enemy, and self 3 against 5 gives Enemy.
        ObjCampType camp = ObjCampType.Friend;

        if (self.aoi_type == 5 || self.aoi_type == 10)
        {
            if (target.aoi_type != 5)
            {
                camp = ObjCampType.Enemy;
            }
        }
        else
        {
            if (target.aoi_type == 5)
            {
                camp = ObjCampType.Enemy;
            }
        }

        return camp;
    }

    public override bool UseClientJiTui()
    {
        return true;
    }

    public override bool CanAction()
    {
        return !_is_end;
    }

    private void OnAppPause(bool flag)
    {
        bool quit = false;

        // Going to the background (flag true) while active opens the leave confirmation.
        if (flag && IsActive)
        {
            quit = true;
        }

        if (!quit)
        {
            return;
        }

        OnClickLeave();
    }

    public void Relive()
    {
        PluginMM.mainRole.model.Relive(entity.ReliveDefs.RELIVE_TYPE_ID_FOR_LOCAL);
    }

    public override PkResult GetPkResult()
    {
        if (!_is_end)
        {
            return PkResult.NoEnd;
        }
        else if (_is_win)
        {
            return PkResult.Win;
        }
        else
        {
            return PkResult.Failed;
        }
    }

    public bool IsEnd
    {
        get
        {
            return _is_end;
        }
    }

    public override void ScenarioEndGame(bool is_win)
    {
        VFWatcher.OnHit(this, "ActTollgateSceneControl.ScenarioEndGame");
        Log.LogInfo("ScenarioEndGame, is_win={0}", is_win);
        
        _is_end = true;
        _is_win = is_win;
    }

    public override void ScenarioShowRewards()
    {
        if (_is_win)
        {
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.sucess, "main", true);

            // Elapsed game time cut to whole seconds, e.g. 95400 ms gives 95.
            int usetime = (int)((TimeUtils.GetGameTimeMs() - PluginMM.acttollgate.model.enter_tollgte_mtime) / 1000);

            int scene_id = PluginMM.acttollgate.model.cur_scene_id;
            // 下发通关
            PluginMM.acttollgate.model.SendC2M_ACT_TOLLGATE_FINISH(scene_id);

            // 获取奖励
            List<EquipItem> aura_list = new List<EquipItem>();
            ActTollgate tollate = DB.ActTollgateList.Find(x => x.scene_id == scene_id);
            // The finish message is already sent by this point; with no config or rewards the
            // method returns here without showing a panel or leaving.
            if (null == tollate || null == tollate.rewards || tollate.rewards.Count == 0)
            {
                return;
            }

            EquipItem aura_item;
            for (int i = 0; i < tollate.rewards.Count; i++)
            {
                // Each entry is an ArrayList: element 0 is parsed as the equip id and element 1 as
                // the stack count. int.Parse throws on text that is not a number.
                ArrayList one = (ArrayList)tollate.rewards[i];

                aura_item = new EquipItem();
                aura_item.equip_id = int.Parse(one[0].ToString());
                aura_item.stack_num = int.Parse(one[1].ToString());

                aura_list.Add(aura_item);
            }

            // Scenarios stop and the scene is left only when the panel invokes this callback.
            ActTollgatePassOKPanel.Show(scene_id, usetime, aura_list, new Action(() =>
            {
                PluginMM.scenario.StopAll();
                PluginMM.scene.LeaveCurrentBehaviour();
            }));
        }
        else
        {
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.failed, "main", true);
            // A loss shows no panel and leaves right away.
            PluginMM.scene.LeaveCurrentBehaviour();
        }
    }

    public override MainButtonMode GetMainButtonMode()
    {
        VFWatcher.OnHit(this, "ActTollgateSceneControl.GetMainButtonMode");
        return MainButtonMode.Leave;
    }

    public override void OnClickLeave()
    {
        entity.SceneBase s = PluginMM.scene.model.scene_base;
        // The leave prompt is built from the current scene's title and shown with no callback.
        string msg = string.Format("确认|{0}", s.title);

        PluginMM.scene.ShowLeaveBehaviour(msg, null);
    }

    public override bool CanPlayOffline()
    {
        return true;
    }
}
