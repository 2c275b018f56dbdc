/*
 * Runs the client side of the tollgate scene mode and moves the player into and out of tollgates.
 * Entry goes DoEnterTollgate, then SendEnterTollgate, the team check and SendEnterTollgateBase;
 * from there the request is sent at once or the _DoEnterTollgate coroutine walks the role to a
 * transfer object first. EnterScene resets the end, win and in-tollgate flags and records the
 * entry time. ScenarioEndGame records the result. ScenarioShowRewards shows the pass panel, whose
 * close handler leads to DoTollgateFinished and then the _DoOpenTollgateMPanel coroutine. The
 * methods share the model, those flags and the static ScenarioAttack switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.EventSystems;

class TollgateControl : SceneBehavior
{
    public TollgateModel model;
    TollgateRaidPanel _tollgate_raid_panel;
    TollgateRaidRewardPanel _tollgate_raid_reward_panel;
    TollgateMiaoshaRewardPanel _tollgate_miaosha_reward_panel;
    /// <summary>
    /// Each coroutine gets its own Task, so the walk-to-enter flow and the reopen-main-panel flow
    /// are started on separate objects.
    /// </summary>
    Task _do_entry_task = new Task();
    Task _do_open_mpanel_task = new Task();
    static int _inst_count;
	bool _in_tollgate;
	/// <summary>
	/// Static, so it is shared by every instance. IsCanAttack reports it, and EnterScene sets it
	/// back to true each time.
	/// </summary>
	public static bool ScenarioAttack = true;
    /// <summary>
    /// Set only while TestCallEnterScene runs, so this class's EnterScene logs and then returns
    /// before changing any state.
    /// </summary>
    bool _is_test_call;
    /// <summary>
    /// Only meaningful once _is_end is true; GetPkResult ignores it while the game is still on.
    /// </summary>
    bool _is_win;
    bool _is_end;

    public override string ToString()
    {
        return string.Format("[TollgateControl:{0}]", _inst_count);
    }

    public override bool IsCanAttack()
    {
        return ScenarioAttack;
    }

    public override ReliveConf GetShowRelive()
    {
        return null;
    }

	public override MainUIMode GetMainUIMode ()
	{
        VFWatcher.OnHit(this, "tollgate.TollgateControl.GetMainUIMode");
		return MainUIMode.Tollgate;
	}

	public override void OnAppInit ()
	{
		// The model field must already be assigned here, because its event is subscribed to in the
		// next lines.
		PluginMM.scene.RegisterBehavior (entity.SceneDefs.SCENE_SORT_ID_TOLLGATE, this);
		App.OnApplicationPauseEvent += OnAppPause;
		model.TollgateRaidFinishEvent += OnTollgateRaidFinish;
		PluginMM.obj.ObjDataDeadEvent += OnObjDead;
	}
	
	public override void EnterBehavior ()
	{
	}

    public override void OnPostFirstEnterScene()
    {
        // Clears the model's player data once, after the first scene entry.
        model.ClearDataMy();
    }

    /// <summary>
    /// Diagnostic only. It calls EnterScene through the current behavior, directly and through
    /// this, then logs whether the three delegates share a target and a method. The finally block
    /// clears the flag even when a call throws, so later real entries are not cut short.
    /// </summary>
    public void TestCallEnterScene()
    {
        Log.LogInfo("begin test call enter scene");
        try
        {
            _is_test_call = true;
            Log.LogInfo("first interface");
            ISceneBehavior first_behavior = PluginMM.scene.CurrentBehavior;
            first_behavior.EnterScene();
            Action first_interface = first_behavior.EnterScene;

            Log.LogInfo("reloaded interface");
            EnterScene();
            Action reloaded_interface = EnterScene;

            Log.LogInfo("current interface");
            this.EnterScene();
            Action current_interface = this.EnterScene;

            Log.LogInfo("first:{0} reloaded:{1} current:{2}", first_interface.GetHashCode(), reloaded_interface.GetHashCode(), current_interface.GetHashCode());
            Log.LogInfo("first reloaded:{0} reloaded current:{1} first current:{2}",
                first_interface.Target == reloaded_interface.Target,
                reloaded_interface.Target == current_interface.Target,
                first_interface.Target == current_interface.Target);


            Log.LogInfo("first reloaded:{0} reloaded current:{1} first current:{2}",
                (object)first_interface.Method == (object)reloaded_interface.Method,
                (object)reloaded_interface.Method == (object)current_interface.Method,
                (object)first_interface.Method == (object)current_interface.Method);
        }
        catch (Exception e)
        {
            Log.LogError("[test call] exception:" + e);
        }
        finally
        {
            _is_test_call = false;
        }
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "tollgate.TollgateControl.EnterScene");
		ScenarioAttack = true;

        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.enter_scene, "ok");

        Log.LogInfo("end!!!");

        if (_is_test_call)
        {
            return;
        }

        // Every tollgate entry starts with no result, so CanAction allows actions and GetPkResult
        // reports On until ScenarioEndGame runs.
        _in_tollgate = true;
        _is_end = false;
        _is_win = false;

        // Asks for the tollgate info of the scene just entered. OnGetTollgateInfo then checks the
        // reply and can end the game as a win.
        model.SendGetTollgateInfo(PluginMM.scene.model.scene_id);

        PluginMM.mainRole.CheckUnderHorse();

        PluginMM.small_map.AddLocalBossItem();

        // ScenarioShowRewards subtracts this entry time to get the clear time.
        model.enter_tollgte_mtime = TimeUtils.GetGameTimeMs();

        TollgateHarmPanel.StartCalHarm();

        int res_id = PluginMM.scene.model.scene_base.res_id;
    }

	public override void LeaveScene ()
	{
		_in_tollgate = false;
	}
	
	public override void LeaveBehavior ()
	{
	}

    public override bool RememberScenePlayStatus()
    {
        return true;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Summoned or owned objects are judged by their master's data, so a pet's target is
        // weighed as if the owner were attacking. If the master isn't found, the object's own data
        // is used.
        ObjBehaviour master;
        if (self.master_aoi_id != 0)
        {
            master = PluginMM.obj.GetObject(self.master_aoi_id);
            if (master != null)
            {
                self = master.Data;
            }
        }
        if (target.master_aoi_id != 0)
        {
            master = PluginMM.obj.GetObject(target.master_aoi_id);
            if (master != null)
            {
                target = master.Data;
            }
        }
        ObjCampType ct;
        // Players and pets count players as friends and everything else as enemies. Any other
        // object counts players as enemies and non-players as friends, so two monsters are
        // friends.
        if (self.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER)
        {
            ct = target.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER ? ObjCampType.Friend : ObjCampType.Enemy;
        }
        else if (self.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET)
        {
            ct = target.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER ? ObjCampType.Friend : ObjCampType.Enemy;
        }
        else
        {
            ct = target.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER ? ObjCampType.Enemy : ObjCampType.Friend;
        }
        return ct;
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
        // Acts only when the app is being paused (flag true) and this behavior is active. It then
        // raises the same leave prompt as the back button.
        if (!flag || !IsActive)
        {
            return;
        }
        this.OnClickLeave();
    }

    public void Relive()
    {
        PluginMM.mainRole.model.Relive(2);
    }

    /// <summary>
    /// Reports On until ScenarioEndGame sets _is_end, then Win or Lose from the stored result.
    /// </summary>
    public override PkResult GetPkResult()
    {
        if (!_is_end)
        {
            return PkResult.On; 
        }
        if (_is_win)
        {
            return PkResult.Win;
        }
        return PkResult.Lose;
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
        VFWatcher.OnHit(this, "tollgate.TollgateControl.ScenarioEndGame");
        Log.LogInfo("is win:{0}", is_win);
        _is_end = true;
        _is_win = is_win;
    }

    public void ShowTollgatePanel()
    {
        // is_touch_tdot_show is cleared while _DoEnterTollgate walks the role, so a call made then
        // only re-arms the flag and does not open the panel.
        if (model.is_touch_tdot_show)
        {
            PluginMM.tollgate_ui_main.CheckAndShowTollgate();
        }
        else
        {
            model.is_touch_tdot_show = true; 
        }
    }

    public override void ScenarioShowRewards()
    {
        // Clear time in whole seconds, truncated. For example 95,400 ms after entry gives 95.
        int diff_time = (int)((TimeUtils.GetGameTimeMs() - model.enter_tollgte_mtime) / 1000);
        List<EquipItem> reward_equips;
        PackTollgate.Tollgate cur_tollgate_info;
        int tollgate_scene_id;
        SceneBase tollgate_scene_base;
        if (_is_win)
        {
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.sucess, "ok");
            reward_equips = model.GetCurTollgatePassRewardEquips();
            reward_equips = DealRewardsForAddiction(reward_equips);
            cur_tollgate_info = model.CurTollgateInfo;
            tollgate_scene_id = PluginMM.scene.model.scene_id;
            // Falls back to the current scene id when no tollgate info has arrived, logging an
            // error first; DB.SceneBaseMap is then indexed with that id.
            if (cur_tollgate_info != null)
            {
                tollgate_scene_id = cur_tollgate_info.scene_id;
            }
            else
            {
                Log.LogError("ScenarioShowRewards error for no tollgate info:{0}", tollgate_scene_id);
            }
            tollgate_scene_base = DB.SceneBaseMap[tollgate_scene_id];
            model.SendTollgateDone(tollgate_scene_base.id);
            // OnPassOKPanelClosed runs when this panel closes and carries the win path on to the
            // finish step.
            TollgatePassOKPanel.Show(tollgate_scene_id, diff_time, reward_equips, new Action(OnPassOKPanelClosed));
        }
        else
        {
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.failed, "ok");
            reward_equips = model.GetCurTollgatePassRewardEquips();
            reward_equips = DealRewardsForAddiction(reward_equips);
            // A loss skips the pass panel and goes straight to the finish step with is_pass false.
            DoTollgateFinished(false);
        }
    }

    /// <summary>
    /// Changes the given list and its items in place and returns the same list. A rate of 0 or less
    /// replaces every item with one item whose stack_num is 0. A rate below 1 scales each stack and
    /// rounds up, so 5 at rate 0.5 becomes 3. A rate of 1 or more leaves the list unchanged.
    /// </summary>
    List<EquipItem> DealRewardsForAddiction(List<EquipItem> reward_equips)
    {
        Log.LogInfo("income_rate:{0}", PluginMM.timer.model.income_rate); 
        if (PluginMM.timer.model.income_rate <= 0)
        {
            EquipItem equip_item = new EquipItem();
            equip_item.stack_num = 0;
            equip_item.equip_id = 21010858;
            reward_equips.Clear();
            reward_equips.Add(equip_item);
        } 
        else if (PluginMM.timer.model.income_rate < 1)
        {
            foreach (var equip_item in reward_equips)
            {
                equip_item.stack_num = (int)Math.Ceiling(equip_item.stack_num * PluginMM.timer.model.income_rate);
            }  
        }
        return reward_equips;
    }

	void OnTollgateRaidFinish(int scene_id, int raid_times, int is_raid)
	{
        // Ignores finish events for any scene other than the one in the current raid info.
        if (model.tollgate_raid_info.scene_id != scene_id) return;

        // Only a single run (raid_times 1) with is_raid 0 goes to the miaosha panel; every other
        // pair goes to the raid reward panel.
        if (raid_times != 1 || is_raid != 0)
        {
            //扫荡完成界面
            ShowPanel<TollgateRaidRewardPanel>(ref _tollgate_raid_reward_panel); 
        }
        else
        {
            //秒杀完成界面
            ShowPanel<TollgateMiaoshaRewardPanel>(ref _tollgate_miaosha_reward_panel);
        }
	}

	void OnServTollgateFinish(int scene_id)
	{

	}

    public TollgateRaidPanel ShowTollgateRaidPanel(int tollgate_id)
    {
        GetTollgateChapterInfo();
        // The panel is created here rather than left to ShowPanel, so its target scene id can be
        // set before it is shown.
        if (_tollgate_raid_panel == null)
        {
            _tollgate_raid_panel = new TollgateRaidPanel();
        }
        _tollgate_raid_panel.raid_tollgate_scene_id = tollgate_id;
        ShowPanel<TollgateRaidPanel>(ref _tollgate_raid_panel); 
        return _tollgate_raid_panel;
    }

    public int GetChaptersTotalStar()
    {
        int total_star;
        // Sums the stars of every received chapter once chapter data has arrived; until then it
        // uses the total cached on the role.
        if (model.is_recv_chapters)
        {
            total_star = 0;
            foreach (int chapter_id in model.ChaptersMap.Keys)
            {
                TollgateChapter chapter = model.ChaptersMap[chapter_id];
                total_star += chapter.star;
            } 
        }
        else
        {
            total_star = PluginMM.role.model.role.tollgate_star_total;
        }
		return total_star;
    }

    public int GetTollgateStar(SceneBase tollgate_scene_base)
    {
        int star;
        TollgateChapterBase chapter;

        if (model.ChaptersMap.ContainsKey(tollgate_scene_base.chapter_id))
        {
            TollgateChapter chapter_info = model.ChaptersMap[tollgate_scene_base.chapter_id];
            chapter = DB.TollgateChapterBaseMap[tollgate_scene_base.chapter_id];
            // A fully passed chapter counts every tollgate as 3 stars. Otherwise pass_info is read
            // by the 1-based chapter_order_by, so order 2 with pass_info [3, 1] gives 1. Tollgates
            // past the end of the list give 0.
            if (chapter_info.is_all_pass == 1)
            {
                star = 3;
            }
            else if (chapter_info.pass_info.Count >= tollgate_scene_base.chapter_order_by)
            {
                star = chapter_info.pass_info[tollgate_scene_base.chapter_order_by - 1];
            }
            else
            {
                star = 0;
            }
        }
        else
        {
            star = 0;
        }
        return star;
    }

    public bool isOpen(int scene_id)
    {
        return model.isOpen(scene_id);
    }

    public override MainButtonMode GetMainButtonMode()
    {
        VFWatcher.OnHit(this, "tollgate.TollgateControl.GetMainButtonMode");
        return MainButtonMode.HideLeader | MainButtonMode.ShowBack;
    }

    public override void OnClickLeave()
    {
        var scene_base = PluginMM.scene.model.scene_base;
        string difficulty_text = Lang.GetString("ui-scenario-difficulty-" + scene_base.difficulty);
        string jituitips = string.Format("{0}活动副本无法使用寄售，是否直接退出活动副本", scene_base.title, difficulty_text);
        PluginMM.scene.ShowLeaveBehaviour(jituitips);
    }

    /// <summary>
    /// Returns true only when the enter request goes out at once. A false return covers a failed
    /// bag check, too little vit (the buy-vit panel opens) and no times left (a yes/no prompt
    /// opens, and its yes sends the request with is_use_equip true).
    /// </summary>
    public bool DoEnterTollgate(SceneBase tollgate_base)
    {
        bool vit_enough = false;
        if (PluginMM.packageControl.model.checkBagSize(true))
        {
            return vit_enough;
        }
        // Entry counts are tracked on the parent scene, not on the tollgate itself.
        var tollgate_times = model.GetTollgateTimesBySceneId(tollgate_base.parent_id);
        int times_left = tollgate_times.times_total.Value - tollgate_times.times_used.Value;
        vit_enough = CheckVitEnough(tollgate_base, 1);
        if (!vit_enough)
        {
            return false;
        }
        if (times_left > 0)
        {
            SendEnterTollgate(tollgate_base, false);
            return true;
        }

        Action cb = () =>
        {
            SendEnterTollgate(tollgate_base, true);
        };
        int yuanbao_num = PluginMM.packageControl.model.GetEquipNumberByID(21010005);
        int price = PluginMM.equipControl.model.GetEquipPrice(21010005);
        var equip_base = DB.EquipBaseMap[21010005];
        int times_total = tollgate_times.times_total ?? 5;
        // Works out how many of item 21010005 the prompt asks for. With times_total 9 and
        // function_value1 2 this gives (9 - 5) / 2 + 1 = 3. Holding 1 leaves cost = price * 2. A
        // cost of 0 or less picks the prompt text that shows no price.
        int max_buy_times = (times_total - 5) / equip_base.function_value1 + 1;
        int cost = price * (max_buy_times - yuanbao_num);
        string str_jtimestips;
        if (cost > 0)
        {
            str_jtimestips = Lang.GetString("ui-scenario-jtimestips", max_buy_times, equip_base.function_value1, yuanbao_num, TipsUtils.GetConsumeTips(cost, true));
        }
        else
        {
            str_jtimestips = Lang.GetString("ui-scenario-jtimestips-new", max_buy_times, equip_base.function_value1, yuanbao_num);
        }
        CommonMessagePanel.ShowYesNo("", str_jtimestips, cb, null, "");
        return false;
    }

    void SendEnterTollgate(SceneBase tollgate_base, bool is_use_equip)
    {
        // The real send is deferred to the team check's callback, so the request only goes out if
        // that check invokes it.
        PluginMM.team.CheckEnterScene(() => SendEnterTollgateBase(tollgate_base, is_use_equip));
    }

    /// <summary>
    /// Coroutine for scene sort id 1. If the role is already within radius + 0.1 of the transfer
    /// object, it sends at once. Otherwise it hides the tollgate and raid panels, walks to radius -
    /// 0.5 so the stop lands inside the radius, waits each frame until movement ends, and sends
    /// only if the role is then within radius. If the walk is interrupted outside the radius,
    /// nothing is sent.
    /// </summary>
    IEnumerator _DoEnterTollgate(SceneBase tollgate_base, bool is_use_equip)
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        ObjBehaviour transfer_dot = PluginMM.obj.FindByBaseID(1002101, 20);
        TransferDotBase transfer_dot_base = DB.TransferDotBaseMap[transfer_dot.Data.base_id];
        if (main_role.IsNearBy(transfer_dot, transfer_dot_base.radius + 0.1f))
        {
            model.SendEnterTollgate(tollgate_base.id, is_use_equip);
            yield break;
        }
        PluginMM.tollgate_ui_main.HideTollgatePanel();
        if (_tollgate_raid_panel != null && _tollgate_raid_panel.Visible)
        {
            _tollgate_raid_panel.Hide();
        }
        // Cleared for the walk so ShowTollgatePanel does not reopen the panel on the way; it is
        // set again at the end of the coroutine.
        PluginMM.tollgate.model.is_touch_tdot_show = false;
        main_role.StartMoveTo(transfer_dot, transfer_dot_base.radius - 0.5f, true);
        do
        {
            yield return null;
        }
        while (main_role.IsMoving);
        if (main_role.IsNearBy(transfer_dot, transfer_dot_base.radius))
        {
            model.SendEnterTollgate(tollgate_base.id, is_use_equip);
        }
        yield return 200;
        PluginMM.tollgate.model.is_touch_tdot_show = true;
    }

    void SendEnterTollgateBase(SceneBase tollgate_base, bool is_use_equip)
    {
        // Only scene sort id 1 needs the walk to the transfer object; any other scene sends the
        // enter request directly.
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)
        {
            model.SendEnterTollgate(tollgate_base.id, is_use_equip);
        }
        else
        {
            _do_entry_task.Start(_DoEnterTollgate(tollgate_base, is_use_equip));
        }
    }

    public bool CheckVitEnough(SceneBase tollgate_base, int times)
    {
        int need_consume_vit;
        bool vit_enough;
        // Cost scales linearly with times. If 12 is needed and the role has 5, the buy panel opens
        // asking for the shortfall of 7.
        need_consume_vit = TollgateUtils.GetNeedConsumeVit(tollgate_base) * times;
        vit_enough = need_consume_vit <= PluginMM.role.model.role.vit;
        if (vit_enough)
        {
            vit_enough = true;
        }
        else
        {  
            PluginMM.shop.ShowBuyVitEnterPanel(need_consume_vit - PluginMM.role.model.role.vit);
            vit_enough = false;
        }
        return vit_enough;
    }

    public void GetTollgateChapterInfo()
    {
        // Sends the chapter request only until chapter data has been received once, so repeated
        // calls don't flood the server.
        if (!model.is_recv_chapters)
        {
            model.SendGetTollgateChapterInfo();
        }
    }

	public override bool CanPlayOffline()
	{
		return true;
	}

    public void OnGetTollgateInfo()
    {
        // Acts only when the tollgate reports done (1) and not finished. It then replays the win
        // path: end the game as won and show rewards. A null is_done returns early, while a null
        // is_finished goes on.
        byte? curr_is_done = model.CurTollgateInfo.is_done;
        if (curr_is_done != 1)
        {
            return;
        }
        byte? curr_is_finished = model.CurTollgateInfo.is_finished;
        if (curr_is_finished == 1)
        {
            return;
        }
        PluginMM.tollgate.ScenarioEndGame(true);
        PluginMM.tollgate.ScenarioShowRewards();
    }

    public void DoTollgateFinished(bool is_pass)
    {
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.leave_scene, "ok");
        model.SendTollgateFinished(is_pass);
        int cur_scene_id;
        if (model.CurTollgateInfo != null)
        {
            cur_scene_id = model.CurTollgateInfo.scene_id;
        }
        else
        {
            cur_scene_id = PluginMM.scene.model.scene_id;
        }
        // While the player has an undelivered task for this tollgate, the main tollgate panel is
        // not reopened after leaving.
        var task_not_deliver = PluginMM.task.model.isOwnNoDeliverTollgateTask(cur_scene_id);
        if (task_not_deliver)
        {
            return;
        }
        _do_open_mpanel_task.Start(_DoOpenTollgateMPanel(cur_scene_id));
    }

    /// <summary>
    /// Waits for the next scene to finish loading. It gives up if that took 90 seconds or more of
    /// server time, or if the new scene's sort id isn't 1, and only then shows the main panel
    /// focused on the scene just left.
    /// </summary>
    IEnumerator _DoOpenTollgateMPanel(int cur_scene_id)
    {
        long start_ms = TimeUtils.GetServerTimeMs();
        yield return Task.Call(PluginMM.scene.WaitEnterSceneComplete());

        if (TimeUtils.GetServerTimeMs() - start_ms >= 90000)
        {
            yield break;
        }
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)
        {
            yield break;
        }

        PluginMM.tollgate_ui_main.ShowMainPanel("TollgateControl:_DoOpenTollgateMPanel", cur_scene_id);
    }

    public void ReqTollgateRaidNeedInfo(int parent_scene_id)
    {
        PluginMM.tollgate.GetTollgateChapterInfo(); 
        model.SendGetTollgateRaidInfo();
        model.SendGetTollgateTotalTimes(parent_scene_id);
    }

    public bool isEnMiaosha(SceneBase scene_base)
    {
        bool show_miaosha_btn = false;

        // Difficulty below 1 never qualifies, and difficulty 1 also needs function 251 open.
        // Beyond that, the role needs enough vit, enough fight capacity and at least one of item
        // 21010292.
        if (scene_base.difficulty < 1)
        {
            return false;
        }

        if (scene_base.difficulty == 1)
        {
            show_miaosha_btn = PluginMM.func_open.IsFuncOpen(251);
        }
        else
        {
            show_miaosha_btn = true;
        }

        if (!show_miaosha_btn)
        {
            return false;
        }

        var role = PluginMM.role.model.role;

        int require_vit = TollgateUtils.GetNeedConsumeVit(scene_base);
        if (require_vit > role.vit)
        {
            return false;
        }

        // The level gap is clamped to -9..9 before scaling the required capacity. With
        // tj_fight_capacity 10000, a gap of 5 needs 10000 * 1.2 * 1.18 = 14160; a gap of -15
        // clamps to -9 and needs 8112.
        int require_level = scene_base.tj_level - role.level;
        if (require_level < -9)
        {
            require_level = -9;
        }
        if (require_level > 9)
        {
            require_level = 9;
        }

        double scene_fight_capacity = scene_base.tj_fight_capacity * 1.2 * (1d + 0.036 * require_level);
        if (role.fight_capacity < scene_fight_capacity)
        {
            return false;
        }

        if (PluginMM.packageControl.model.GetEquipNumberByID(21010292) <= 0)
        {
            return false;
        }

        return true;
    }

    void OnObjDead(ObjBehaviour obj)
    {
        // The phase id of the dead object, not its aoi id, is what gets checked and logged.
        int dead_aoi_id = obj.Data.phase_id;

        bool is_cur_phase_died = PluginMM.obj.IsPhaseDead(dead_aoi_id, 5);

        if (is_cur_phase_died)
        {
            PluginMM.player_action.LogTollgatePhrase(dead_aoi_id);
        }
    }

    void OnPassOKPanelClosed()
    {
        // A random reward on the current tollgate leads to the fan pai panel; otherwise the finish
        // step runs as a pass. In both cases every running scenario is stopped.
        bool has_rand_reward = model.CurTollgateInfo != null && model.CurTollgateInfo.g1_rand_reward_eid.HasValue;
        if (has_rand_reward)
        {
            TollgateFanPaiPanel.ShowTollgateFanPaiPanel();
        }
        else
        {
            this.DoTollgateFinished(true);
        }
        PluginMM.scenario.StopAll();
    }
}
