/*
 * Runs a tollgate scene behavior: it registers with the scene system, tracks whether the current
 * run has ended and was won, decides which objects are enemies, and drives the panels shown in and
 * after the run. OnAppInit wires the model, pause and login events. EnterScene resets the run
 * state, opens panels and starts a coroutine that plays fly effects for queued monster drops.
 * Either ScenarioEndGame or a server report of a finished run sets the end flags.
 * ScenarioShowRewards then reports the result through the model and shows a pass or lose panel,
 * whose buttons start coroutines that go back to the last scene and reopen a follow-up panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;


class DHHTollgateControl : SceneBehavior
{
    /// <summary>
    /// Type codes compared with ObjData.aoi_type in GetCamp and OnObjDead.
    /// </summary>
    private const byte AOI_TYPE_MONSTER = 5;
    private const byte AOI_TYPE_ENEMY_NPC = 10;

    public DHHTollgateModel model;
    /// <summary>
    /// Runs PlayDropEquipEffectsQueue; it is started in EnterScene and stopped in LeaveScene.
    /// </summary>
    private Task _task = new Task();
    /// <summary>
    /// Runs the return-to-previous-scene coroutines, kept apart from _task so that LeaveScene's
    /// _task.Stop() does not cut them off during the scene change they start.
    /// </summary>
    private Task _do_open_mpanel_task = new Task();
    private static int _inst_count = 0;
    /// <summary>
    /// Drops waiting for a fly effect; OnObjDead appends and the coroutine takes the newest first.
    /// It is cleared on both entering and leaving the scene.
    /// </summary>
    private List<entity.EquipItem> drop_fly_effect_queue = new List<entity.EquipItem>();
    /// <summary>
    /// True from EnterScene until LeaveScene; OnGetTollgateInfo checks it before finishing the run
    /// or recreating the drops panel.
    /// </summary>
    private bool _in_tollgate;
    private DHHTollgateSelFruitPanel _sel_fruit_panel;
    private DHHTollgatePanel _dhh_tollgate_panel;
    private DHHTollgateDropsPanel _tollgate_drops_panel;
    private FruitSkillPanel _skill_panel;
    private bool _is_win;
    /// <summary>
    /// Set together with _is_win by DHHTollgateGameEnd and cleared in EnterScene; CanAction,
    /// GetPkResult and ScenarioShowRewards read them.
    /// </summary>
    private bool _is_end;

    /// <summary>
    /// Raised once for each queued drop, after its fly effect has finished.
    /// </summary>
    public event Action<entity.EquipItem> DropEquipEvent;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        return String.Format("DHHTollgate_{0}", _inst_count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.Tollgate;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Registers under a fixed behavior key and subscribes to tollgate info, app pause and
        // login events, so these handlers run even while this behavior is not the active one.
        PluginMM.scene.RegisterBehavior(43, this);
        model.OnGetTollgateInfo += OnGetTollgateInfo;
        App.OnApplicationPauseEvent += OnAppPause;
        PluginMM.plugin_loader.model.OnLoginEvent += OnLoginEvent;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterBehavior()
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnPostFirstEnterScene()
    {
        this.model.InitChapters();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLoginEvent()
    {
        model.LoadForFileSelFruitTypes();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.enter_scene, "EnterScene", true);

        Log.LogInfo("crash-investigation: entering DHH Tollgate");

        _in_tollgate = true;

        // Clears the previous run's result so that CanAction returns true and GetPkResult returns
        // Bad until the new run ends.
        this._is_end = false; //进场景
        this._is_win = false;

        // Start time in game milliseconds; ScenarioShowRewards subtracts it to get the seconds
        // used.
        model.enter_tollgte_mtime = TimeUtils.GetGameTimeMs();

        this.model.ClearNowDropEquipNumDic();

        PluginMM.mainRole.CheckUnderHorse();

        PluginMM.small_map.AddLocalBossItem();

        base.ShowPanel<FruitSkillPanel>(ref _skill_panel, true);

        // Info left over from a different scene is dropped, so the finished check below cannot end
        // this run with another tollgate's result.
        if (this.model.CurTollgateInfo != null && this.model.CurTollgateInfo.scene_id != PluginMM.scene.model.scene_id) {
            model.ClearCurTollgateInfo();
        }

        if (this.model.CurTollgateInfo != null) {
            if (this._tollgate_drops_panel == null || !this._tollgate_drops_panel.IsShow) {
                ShowDHHTollgateDropsPanel();
            }

            // The server already marked this run finished, so it ends as a win and shows rewards
            // at once. Because is_finished is 1, ScenarioShowRewards does not send the finished
            // message again.
            if (this.model.CurTollgateInfo.is_finished == 1) {
                DHHTollgateGameEnd(true);
                this.ScenarioShowRewards();
            }
        }

        this.drop_fly_effect_queue.Clear();

        // Started after the queue is cleared, so no drop from an earlier visit gets an effect.
        _task.Start(this.PlayDropEquipEffectsQueue());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene()
    {
        this._in_tollgate = false;
        this.drop_fly_effect_queue.Clear();
        this._task.Stop();
        // Clearing the info here lets the next EnterScene tell a fresh run from a finished one.
        this.model.ClearCurTollgateInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveBehavior()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool RememberScenePlayStatus()
    {
        return true;
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // A summoned object takes its master's data before the camp check. If the master is not
        // found, the object's own data is used.
        if (self.master_aoi_id != 0) {
            ObjBehaviour owner = PluginMM.obj.GetObject(self.master_aoi_id, false);
            if (owner != null)
                self = owner.Data;
        }

        if (target.master_aoi_id != 0) {
            ObjBehaviour owner = PluginMM.obj.GetObject(target.master_aoi_id, false);
            if (owner != null)
                target = owner.Data;
        }

        ObjCampType ret = ObjCampType.Friend;

        // The rule is not symmetric. A monster or enemy NPC is hostile to anything that is not a
        // monster. Any other object is hostile only to monsters. So a player sees an enemy NPC as
        // Friend, while that NPC sees the player as Enemy.
        if (self.aoi_type == AOI_TYPE_MONSTER || self.aoi_type == AOI_TYPE_ENEMY_NPC) {
            if (target.aoi_type != AOI_TYPE_MONSTER)
                ret = ObjCampType.Enemy;
        } else {
            if (target.aoi_type == AOI_TYPE_MONSTER)
                ret = ObjCampType.Enemy;
        }

        return ret;
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool UseClientJiTui()
    {
        return true;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanAction()
    {
        return !_is_end;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAppPause(bool flag)
    {
        // Pausing the app while this behavior is active brings up the leave prompt; resuming does
        // nothing.
        if (flag)
        {
            bool flag1 = this.IsActive;
            if (flag1)
            {
                this.OnClickLeave();
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Relive()
    {
        Log.LogInfo("crash-investigation: relive in behaviorfsm tollgate evil");
        // Ends the run as a loss and stops there; it shows no reward or lose panel by itself.
        this.ScenarioEndGame(false);
        return;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override PkResult GetPkResult()
    {
        // Bad means the run is still in progress.
        if(this._is_end){
            return this._is_win ? PkResult.Win : PkResult.Lose;
        }

        return PkResult.Bad;
    }

    public bool IsEnd
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this._is_end;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ScenarioEndGame(bool is_win)
    {
        Log.LogInfo("ScenarioEndGame is_win {0}", is_win);
        this.DHHTollgateGameEnd(is_win);
    }

    //副本剧情游戏end 这个时机做的事
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DHHTollgateGameEnd(bool is_win)
    {
        this._is_end = true;
        this._is_win = is_win;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ScenarioShowRewards()
    {
        int use_sec;
        List<entity.EquipItem> reward_equips;
        if (_is_win) {
            // Whole seconds since entry, truncated: 65,900 ms gives 65.
            use_sec = (int) ((TimeUtils.GetGameTimeMs() - this.model.enter_tollgte_mtime) / 1000);
            reward_equips = this.model.GetCurTollgatePassRewardEquips();
            reward_equips = DealRewardsForAddiction(reward_equips);

            PackHHJTollgate.HHJTollgate tollgate_info = this.model.CurTollgateInfo;
            int tollgate_scene_id = PluginMM.scene.model.scene_id;
            if (tollgate_info != null) {
                tollgate_scene_id = tollgate_info.scene_id;
            } else {
                // Falls back to the current scene id so the pass panel and the return trip still
                // have a scene.
                Log.LogError("ScenarioShowRewards: no tollgate info, scene {0}", tollgate_scene_id);
            }

            entity.SceneBase sb = DB.SceneBaseMap[tollgate_scene_id];

            // A missing info gives null, and null != 1 is true, so the finished report is sent
            // unless the server already marked the run finished.
            byte? is_finished = tollgate_info != null ? tollgate_info.is_finished : (byte?) null;
            if (is_finished != 1) {
                this.DoTollgateFinished(true);
            }

            // Confirming the pass panel stops all scenarios and returns to the previous scene,
            // which then reopens the tollgate panel.
            TollgatePassOKPanel.Show(tollgate_scene_id, use_sec, reward_equips, new Action(() => {
                PluginMM.scenario.StopAll();
                _do_open_mpanel_task.Start(this.ReturnToMainCity(tollgate_scene_id));
            }));
        } else {
            use_sec = (int) ((TimeUtils.GetGameTimeMs() - this.model.enter_tollgte_mtime) / 1000);
            reward_equips = this.model.GetCurTollgatePassRewardEquips();
            reward_equips = DealRewardsForAddiction(reward_equips);

            PackHHJTollgate.HHJTollgate tollgate_info = this.model.CurTollgateInfo;
            // On a loss the failed result is always reported and scenarios are stopped before the
            // panel shows. OK returns and reopens the tollgate panel; cancel goes through
            // OpenPanel to the strong panel.
            this.DoTollgateFinished(false);
            PluginMM.scenario.StopAll();

            Action ok_act = () => {
                _do_open_mpanel_task.Start(this.ReturnToMainCity(tollgate_info != null ? tollgate_info.scene_id : PluginMM.scene.model.scene_id));
            };
            Action cancel_act = this.OpenPanel;

            BehaviorLose2Panel.Show(ok_act, cancel_act, "", "");
        }
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator ReturnToMainCity(int sel_scene_id) //这里先还是回主城吧
    {
        // Server time is taken before moving, so the 90000 ms (90 s) limit covers the whole scene
        // change. The panel opens only if the change finishes in time and the new scene's sort id
        // is 1.
        long enterBeginTime = TimeUtils.GetServerTimeMs();
        PluginMM.scene.MoveToLastScene();

        yield return Task.Call(PluginMM.scene.WaitEnterSceneComplete());

        if (TimeUtils.GetServerTimeMs() - enterBeginTime < 90000L) {
            if (PluginMM.scene.model.scene_base.scene_sort_id == 1) { //确实是回主城
                ShowDHHTollgatePanel();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator ReturnToMainCityForToStrong() //这里先还是回主城吧
    {
        long enterBeginTime = TimeUtils.GetServerTimeMs();
        // Same return flow as ReturnToMainCity, but it opens the strong-level panel instead.
        PluginMM.scene.MoveToLastScene();

        yield return Task.Call(PluginMM.scene.WaitEnterSceneComplete());

        if (TimeUtils.GetServerTimeMs() - enterBeginTime < 90000L) {
            if (PluginMM.scene.model.scene_base.scene_sort_id == 1) { //回主城后打开变强界面
                PluginMM.strong.ShowStrongLevelPanel();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private List<entity.EquipItem> DealRewardsForAddiction(List<entity.EquipItem> reward_equips)
    {
        // Changes the list passed in and returns that same list.
        Log.LogInfo("Income rate: {0}", PluginMM.timer.model.income_rate);

        // A rate of zero or less replaces every reward with one fixed item of stack 0.
        if (PluginMM.timer.model.income_rate <= 0f) {
            var var_eq = new EquipItem();
            var_eq.stack_num = 0;
            var_eq.equip_id = 21010858;
            reward_equips.Clear();
            reward_equips.Add(var_eq);
            return reward_equips;
        }

        // A rate between 0 and 1 scales each stack and rounds up: stack 5 at rate 0.5 gives 2.5,
        // which becomes 3. A rate of 1 or more leaves stacks unchanged.
        if (PluginMM.timer.model.income_rate < 1f) {
            foreach (var item in reward_equips) {
                item.stack_num = (int) Math.Ceiling((double) (item.stack_num * PluginMM.timer.model.income_rate));
            }
        }

        return reward_equips;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnObjDead(ObjBehaviour obj)
    {
        // Only monsters with an entry in monster_drop_equip_dic, keyed by sceneaoi_id, are queued,
        // and only while the drops panel exists.
        if (this._tollgate_drops_panel == null) {
            return;
        }

        if (obj.Data.aoi_type != AOI_TYPE_MONSTER) {
            return;
        }

        if (this.model.monster_drop_equip_dic.ContainsKey(obj.Data.sceneaoi_id)) {
            this.drop_fly_effect_queue.Add(this.model.monster_drop_equip_dic[obj.Data.sceneaoi_id]);
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator PlayDropEquipEffectsQueue()
    {
        while (true)
        {
            // The ints yielded are waits in milliseconds, the same unit as mv_ms and
            // effect_duration * 1000.
            yield return 100;

            // Waits while the queue is empty or the drops panel is hidden, so drops pile up until
            // the panel shows.
            if (this.drop_fly_effect_queue.Count <= 0 || !this._tollgate_drops_panel.Visible) {
                yield return 200;
                continue;
            }

            // Takes the newest drop first.
            EquipItem cur_item = this.drop_fly_effect_queue[this.drop_fly_effect_queue.Count-1]; //弹出最后进入的

            this.drop_fly_effect_queue.Remove(cur_item);

            float fly_duration = 0.2f;
            float effect_duration = 1f;

            //飞的开始
            GameObject fly_start_gobj = this._tollgate_drops_panel.gameObject;

            this._tollgate_drops_panel.PlayEffect(EffectDB.EB_XYW_FEIXING, fly_start_gobj, Vector2.zero, fly_duration, -5);
            ParticleSystemUtils.EnableEmission(fly_start_gobj, true);

            // 0.2 s * 1000 - 70 gives 130 ms, so the landing effect starts a little before the
            // flight effect ends.
            int mv_ms = (int) (fly_duration * 1000f - 70f);
            yield return mv_ms;

            //飞的结束

            GameObject fly_end_transform = this._tollgate_drops_panel.FindChild(ConstDefineGM2.DropItemIconName + cur_item.equip_id, false, true);

            Vector3 move_end_trans = new Vector3(fly_end_transform.transform.position.x, fly_end_transform.transform.position.y, fly_end_transform.transform.position.z);

            SimpleEffect actorSimple = this._tollgate_drops_panel.PlayEffect(EffectDB.EB_XYW_KAIQI, fly_start_gobj, Vector2.zero, effect_duration, -5);
            ParticleSystemUtils.EnableEmission(fly_start_gobj, true);

            Vector3 old_effect_translation = fly_start_gobj.transform.position;
            // Keeps the effect's own depth so that the tween moves it only in screen x and y.
            move_end_trans.z = (actorSimple.transform.position).z;

            // The tween lasts 0.93 s and runs beside this coroutine, which waits the full 1000 ms,
            // so the move ends before the event fires.
            Task.RunSubTask(TweenUtils.EffectMovePos(actorSimple.transform, old_effect_translation, move_end_trans, effect_duration-0.07f, false, null));

            yield return (int) (effect_duration * 1000f);

            if (this.DropEquipEvent != null) {
                this.DropEquipEvent(cur_item);
            }

            // A short pause after the event before the effect is stopped.
            yield return 20;

            actorSimple.StopNow();
        }
    }

    //副本取消大按钮许多功能
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        // Only these main-button features stay on inside the tollgate.
        return MainButtonMode.Skill | MainButtonMode.ForceMove | MainButtonMode.WayPoint | MainButtonMode.ReturnHome;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave() //点击离开按钮
    {
        entity.SceneBase scene_base = PluginMM.scene.model.scene_base;
        PluginMM.scene.ShowLeaveBehaviour(scene_base.title, Lang.GetString("smith_return_to_main_city"));
    }


    //进行试练并进入场景等操作
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool DoEnterTollgate(entity.SceneBase tollgate_base)
    {
        int left_times;
        bool flag;

        //背包多余格子数足够才可以点击进入试炼副本的按钮，不然点了也没用
        bool bag_full = PluginMM.packageControl.model.checkBagSize(true);
        if (bag_full) {
            flag = false;
        } else {
            // With no entries left, the buy-times prompt opens and false is returned.
            left_times = this.model.GetLeaveTimes();
            if (left_times <= 0)
            {
                this.ShowBuyTollgateTimesBox(Lang.GetString("replenish_medicine_not_found"));
                flag = false;
            }
            else
            {
                // True means the request went through the team check and was sent, not that the
                // server accepted the entry.
                this.SendEnterTollgate(tollgate_base, false);
                flag = true;
            }
        }

        return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendEnterTollgate(entity.SceneBase tollgate_base, bool is_use_equip)
    {
        PluginMM.team.CheckEnterScene(() => {
            // The tollgate id is sent with an empty list.
            this.model.SendEnterTollgate(tollgate_base.id, new List<int> { });
        });
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanPlayOffline()
    {
        return true;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGetTollgateInfo()
    {
        // While inside, a finished report ends the run as a win and shows rewards. Otherwise the
        // drop monster ids are rebuilt, and when inside, the drops panel is shown again so it
        // matches them.
        if (_in_tollgate && model.CurTollgateInfo.is_finished == 1) {
            ScenarioEndGame(true);
            ScenarioShowRewards();
        } else {
            model.GenDropEquipMonsterIds();

            if (_in_tollgate) {
                ShowDHHTollgateDropsPanel(); //重新创建
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoTollgateFinished(bool is_pass)
    {
        model.SendTollgateFinished(is_pass);
    }


    //----------------Panel功能-------------------------//

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReqTollgateRaidNeedInfo(int parent_scene_id)
    {
        // Requests all chapters and, in a separate message, the number of entries.
        PluginMM.dhh_tollgate.model.SendGetChapterAll();


        //第二，请求获取进入试炼副本的次数，需要单独请求
        this.model.SendGetTollgateTimes();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSelFruitPanel(int cur_scene_id)
    {
        // Created lazily so cur_scene_id can be set before ShowPanel displays it.
        if (_sel_fruit_panel == null) {
            _sel_fruit_panel = new DHHTollgateSelFruitPanel();
        }

        _sel_fruit_panel.cur_scene_id = cur_scene_id;
        base.ShowPanel<DHHTollgateSelFruitPanel>(ref _sel_fruit_panel, true);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowDHHTollgatePanel(int sel_chapter_id = 0)
    {
        if (_dhh_tollgate_panel == null) {
            _dhh_tollgate_panel = new DHHTollgatePanel();
        }

        // Zero is the default when the caller names no chapter.
        _dhh_tollgate_panel.show_fix_sel_chapter_id = sel_chapter_id;

        base.ShowPanel<DHHTollgatePanel>(ref _dhh_tollgate_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowDHHTollgateDropsPanel()
    {
        base.ShowPanel<DHHTollgateDropsPanel>(ref _tollgate_drops_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowBuyTollgateTimesBox(string cannot_buy_tips = "")
    {
        int have_item_num;
        int need_yb_num;

        int conf_equip_id = 21011012;

        //背包数量
        have_item_num = PluginMM.packageControl.model.GetEquipNumberByID(conf_equip_id, false);

        int one_time_cost_num = PluginMM.equipControl.model.GetEquipPrice(conf_equip_id);

        VipBase detail = PluginMM.vip.GetVipBase(32);

        //在次数购买上限内，直接进行购买      ； hashtable以字符串为类型key的慢归慢，但是真的简单
        int buy_able_times = HashtableUtils.GetInt(detail.value2, "index1") - this.model.buyed_times;
        if (buy_able_times > 0) {
            int next_buy_times = this.model.buyed_times + 1;

            // Cost is the price times the purchase number not covered by held items. For example,
            // with 2 bought, 1 item held and a price of 50: 50 * (3 - 1) = 100.
            need_yb_num = one_time_cost_num * (next_buy_times - have_item_num);

            EquipBase conf_equip_base = DB.EquipBaseMap[conf_equip_id];

            string content;
            // Three messages: the held items cover it, the items cover part of it with currency
            // for the rest, or it is paid fully in currency.
            if (need_yb_num <= 0) {
                content = Lang.GetString("tips_call_fw_use_item", conf_equip_base.title, next_buy_times);
            } else if (have_item_num > 0) {
                content = Lang.GetString("tips_call_fw", TipsUtils.GetConsumeTips(need_yb_num, true), conf_equip_base.title, next_buy_times);
            } else {
                content = Lang.GetString("tips_call_fw_cost", TipsUtils.GetConsumeTips(need_yb_num, true));
            }

            //询问玩家购买试炼令次数
            CommonMessagePanel.ShowYesNo("", content, this.SendBuyTimes, null, "", 0);

            return ;
        }
        else
        {
            // With no purchases left, the caller's tip is shown if one was given; otherwise a
            // default tip is chosen by whether VIP is 12 or above.
            bool is_vip_12 = PluginMM.role.model.role.vip >= 12;

            string cur_title;
            if (string.IsNullOrEmpty(cannot_buy_tips)) {
                cur_title = Lang.GetString(is_vip_12 ? "vitality_not_enough_vip_12_too" : "vitality_not_enough_vip_12");
            } else {
                cur_title = cannot_buy_tips;
            }

            BaseMM.notice.ShowTip(cur_title, false, false);

            return ;
        }
    }


    //---------------------一些不方便放在别的地方并且只使用了一次的方法-----------------------//

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenPanel()
    {
        // Cancel action of the lose panel: returns to the previous scene, then opens the
        // strong-level panel.
        _do_open_mpanel_task.Start(this.ReturnToMainCityForToStrong());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendBuyTimes()
    {
        model.SendBuyTimes();
    }
}
