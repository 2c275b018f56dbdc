/*
 * Drives the arena scene: it registers itself as the arena scene behaviour, opens its panels and
 * stages each ranked match locally against a spawned copy of the opponent. On EnterScene the
 * model's start event leads to OnStartPK, which runs SimulatePK and then _StartPK on m_task. The
 * fight outcome goes back to the model through FinishPK, and the model's finish event leads to
 * OnPkFinish, which shows the result panels. A separate test path (TestArena and _TestArena) pits
 * two characters loaded by id against each other on _test_task, for one or many rounds, and logs
 * the result. _test_mode switches GetCamp to test rules and stays on until the next EnterScene.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using PackArena;
using entity;

#pragma warning disable
internal class ArenaControl : SceneBehavior
{
    /// <summary>
    /// Arena data source. OnAppInit subscribes to its events, so it must be assigned before
    /// OnAppInit runs.
    /// </summary>
    public ArenaModel model;
    ArenaLogPanel _log_panel;
    ArenaMainPanel _main_panel;
    ArenaLuckPanel _luck_panel;
    ArenaTestPanel _test_panel;
    public bool test_fighting;
    public bool test_fighting_trace_detail;
    /// <summary>
    /// Trace buffer for a test fight. LogTestFight appends to it, TestArena(int,int,int) empties
    /// it, and a single-round test prints it at the end.
    /// </summary>
    public StringBuilder m_pSB = new StringBuilder(1024); 
    bool _test_mode = false;
    /// <summary>
    /// Spawn points for the player, the opponent and their pets. OnStartPK passes them to
    /// SimulatePK in the order player, player pet, opponent, opponent pet; _TestArena uses them
    /// directly.
    /// </summary>
    Vector3 MainPostion = new Vector3(10.5f, 0, 18);
    Vector3 TargetPostion = new Vector3(54, 0, 18);
    Vector3 MainPetPostion = new Vector3(9.5f, 0, 16.5f);
    Vector3 TargetPetPostion = new Vector3(56, 0, 16.5f);

    public void LogTestFight(string fmt, params object[] args)
    {
		// The check reads the flag on PluginMM.arena rather than on this instance.
		// TestArena(int,int,int) sets it only for runs of fewer than two rounds.
		if(!PluginMM.arena.test_fighting_trace_detail)
			return;
        // string.Format is called only when arguments are given, so a message with literal braces
        // and no arguments is stored unchanged.
        string s = (args.Length > 0) ? string.Format(fmt, args) : fmt;
        m_pSB.AppendLine(s);
    }
    Task m_task;
    TimeCountDownPanel _count_down_panel;
    bool _is_pk;
    Task _test_task;
    
    /// <summary>
    /// Test-round counters. TestArena(int,int,int) resets them and _TestArena decrements and counts
    /// them.
    /// </summary>
    public int _iTimesLeft;
    int iTimesTotal;
    public int _iPlayer1WinTimes;

    public bool TestMode{
        get{
            return _test_mode;
        }
    }

	public override void OnAppInit()
	{
        // Registers this behaviour for the arena scene and hooks the model's start and finish
        // events. These handlers assume EnterScene has already created m_task and the main panel.
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_ARENA, this);
        model.EventStartPK += OnStartPK;
		model.EventPkFinish += OnPkFinish;
	}

    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        MainButtonMode mode = MainButtonMode.AutoPlay | MainButtonMode.Skill | MainButtonMode.Chat | MainButtonMode.Item | MainButtonMode.MoneyPanel;
        return mode;
    }
    /// <summary>
    /// Outside test mode the sides are the player with their pet against everything else. In test
    /// mode the player is neutral (Friend to all), and two spawned fighters are enemies only when
    /// neither owns the other and they share no master. Example: A (master 0) against B (master 0)
    /// gives Enemy; A against A's pet (master A) gives Friend.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self,ObjData target)
	{
		if (!_test_mode)
		{
			bool is_self_main = PluginMM.mainRole.IsMainRoleOrPet(self);
			bool is_target_main = PluginMM.mainRole.IsMainRoleOrPet(target);
			if (is_self_main == is_target_main)
				return ObjCampType.Friend;
			return ObjCampType.Enemy;
		}
		bool is_self_mainrole = PluginMM.mainRole.IsMainRoleOrPet(self);
		bool is_target_mainrole = PluginMM.mainRole.IsMainRoleOrPet(target);
		if (is_self_mainrole || is_target_mainrole)
			return ObjCampType.Friend;
		if (self.aoi_id == target.aoi_id)
			return ObjCampType.Friend;
		// "Free" means self has no master, or its master is neither the target nor the target's
		// master. If self is the target's pet, or a fellow pet of the same master, the result is
		// Friend.
		bool is_self_free = self.master_aoi_id == 0 || (self.master_aoi_id != target.aoi_id && self.master_aoi_id != target.master_aoi_id);
		if (!is_self_free)
			return ObjCampType.Friend;
		bool is_target_free = target.master_aoi_id == 0 || (target.master_aoi_id != self.aoi_id && target.master_aoi_id != self.master_aoi_id);
		if (is_target_free)
			return ObjCampType.Enemy;
		return ObjCampType.Friend;
	}
    /// <summary>
    /// Resets the scene to normal mode, restores the spawn points, opens the main panel, requests
    /// luck info and starts the delayed rank check. m_task is created here, and OnStartPK depends
    /// on it.
    /// </summary>
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "开区修改配置arena.control.s_err1");
        model.SetRankDesc(false);
        _test_mode = false;
        InitPostion();
        ShowMainPanel();
        model.GetLuckInfo();
        Task.Run(CheckRank());
        m_task = new Task(true);
    }

    /// <summary>
    /// Stops both fight tasks, clears cached character details and drops the panel references. A
    /// later TestArena() call then sees a null test panel and creates it again.
    /// </summary>
    public override void LeaveScene()
    {
        model.SetRankDesc(false);
        base.LeaveScene();
        model.ArenaAttribDict.Clear();
        if (m_task != null && m_task.IsRunning){
            m_task.Stop();
        }
        m_task = null;
		if(_test_task != null && _test_task.IsRunning){
			_test_task.Stop();
		}
        _test_task = null;
		if(_main_panel != null){
			_main_panel.ClearCacheData();
		}
        _log_panel = null;
        _main_panel = null;
		_luck_panel = null;
        _test_panel = null;
    }

    public override bool CanAutoplayUseLianji()
    {
        return true;
    }

    public void CheckReddot()
    {
        // The red-dot key joins a fixed prefix with the arena's daily-activity item name. The flag
        // is added while RankDescMark is set and removed otherwise.
        var DescFlagName = "荣誉榜排名变化_" + DailyWanfaUILogic.GetItemName(DailyActiveDef.ArenaType);
        if (!model.RankDescMark)
        {
            UILogic.RemoveFlag(DescFlagName);
            return;
        }
        UILogic.AddFlag(DescFlagName, FlagType.RedDot);
    }

    /// <summary>
    /// Shows the lose panel or the win panel for a finished match. Both show the player's nick and
    /// power beside the opponent's, where the opponent's power comes from the cached details.
    /// </summary>
    void OnPkFinish(M2C_ARENA_PK_FINISH data)
    {
        int total_capacity = 0;
        if (!data.is_win)
        {
            // Any exception from the lookup, such as an id that is not cached, is swallowed, and
            // the opponent's power is shown as 0.
            try
            {
                ChArenaDetail attrib_data = model.ArenaAttribDict[data.passive_pk_cid];
                if (attrib_data != null)
                {
                    total_capacity = attrib_data.fight_capacity;
                }
            }
            catch (System.Exception)
            {

            }
            // Closing the lose panel reopens the arena main panel.
            BehaviorLosePanel.ShowWithReward(PluginMM.role.model.role.nick, PluginMM.role.model.role.fight_capacity, data.passive_pk_nick, total_capacity, (Action)delegate ()
            {
                PluginMM.arena.ShowMainPanel();
            }, string.Format(Lang.GetString("#{638420}"), data.reward_silver), string.Format(Lang.GetString("#{638422}"), data.reward_exp), string.Format(Lang.GetString("#{638423}"), 2));
            return;
        }
        try
        {
            ChArenaDetail attrib_data = model.ArenaAttribDict[data.passive_pk_cid];
            if (attrib_data != null)
            {
                total_capacity = attrib_data.fight_capacity;
            }
        }
        catch (System.Exception)
        {
            
        }
        BehaviorWinPanel.PanelParam param = new BehaviorWinPanel.PanelParam();
        param.is_win = true;
        param.text1 = string.Format(Lang.GetString("#{638420}"), data.reward_silver);
        string str_info = null;
        if (data.is_uprank)
        {
            // When the rank went up, the current model rank is placed in the message.
            str_info = Lang.GetString("#{638406}", model.rank);
        }
        else
        {
            str_info = Lang.GetString("#{638403}");
        }
        param.info = str_info;

        param.left_nick = PluginMM.role.model.role.nick;
        param.left_zhanli = PluginMM.role.model.role.fight_capacity;
        param.right_nick = data.passive_pk_nick;
        param.right_zhanli = total_capacity;

        param.text2 = string.Format(Lang.GetString("#{638422}"), data.reward_exp);
        param.text3 = string.Format(Lang.GetString("#{638423}"), 2);
        // Marked as a quick win when the server reports that no fight was needed.
        param.is_miaosha = !data.is_need_pk;
        param.show_again = false;
        param.random_group_id = 2;
        param.reward_equip_id = data.reward_equip_id;
        param.reward_equip_num = data.reward_equip_num;
        
        // The callback captures the finish data so that ConfirmCallBack can show a bonus after the
        // win panel closes.
        param.confirm_callback = delegate()
        {
            ConfirmCallBack(data);
        };
		BehaviorWinPanel.Show(param);
    }

    /// <summary>
    /// Always reopens the main panel. It then shows a one-item reward panel only when reward_gold
    /// has a value above zero, using that value as the stack size and giving old_top_rank and the
    /// current rank in the text.
    /// </summary>
    void ConfirmCallBack(M2C_ARENA_PK_FINISH finish_data)
    {
        PluginMM.arena.ShowMainPanel();
        if (!finish_data.reward_gold.HasValue || finish_data.reward_gold.Value <= 0)
        {
            return;
        }
        List<EquipItem> items = new List<EquipItem>();
        EquipItem item = new EquipItem();
        item.equip_id = 21011702;
        item.stack_num = finish_data.reward_gold.Value;
        items.Add(item);
        string desc_str = "";
        CommonRewardPanel.ShowRewardPanel(desc_str, items, Lang.GetString("#{638425}", finish_data.old_top_rank.Value, model.rank), null, true, (Action)delegate ()
        {
        }, false);
    }

    public void ShowLogPanel()
    {
        model.GetPkLog();
        ShowPanel<ArenaLogPanel>(ref _log_panel);
    }

    public void ShowMainPanel()
    {
        ShowPanel<ArenaMainPanel>(ref _main_panel);
    }

    public void ShowLuckPanel()
    {
        ShowPanel<ArenaLuckPanel>(ref _luck_panel);
    }

	/// <summary>
	/// Runs a one-time check a short while after entering the scene. It stops if the player has
	/// left the arena by then.
	/// </summary>
	IEnumerator CheckRank()
	{
        int totalTime = 2000;
        yield return totalTime;
        if (PluginMM.scene.model.scene_base.scene_sort_id != entity.SceneDefs.SCENE_SORT_ID_ARENA)
            yield break;
        // Prompts only when the rank number has grown past a positive old rank. For example, old 5
        // and now 8 shows the message, while old 8 and now 5 does not. The button opens the fight
        // log.
        if (model.old_rank <= 0 || model.rank <= model.old_rank)
            yield break;
        Action callback = delegate(){
            ShowLogPanel();
        };
        string title_info = Lang.GetString("#{638454}");
        string desc_info = Lang.GetString("#{638488}",model.old_rank,model.rank);
        string btn_info = Lang.GetString("#{638512}");
        CommonMessagePanel.ShowCustom1(title_info,desc_info,btn_info,callback);
	}

    /// <summary>
    /// Restores the default spawn points, which are the same values as the field initialisers.
    /// </summary>
    void InitPostion()
    {
        MainPostion = new Vector3(10.5f, 0, 18);
        TargetPostion = new Vector3(54, 0, 18);
        MainPetPostion = new Vector3(9.5f, 0, 16.5f);
        TargetPetPostion = new Vector3(56, 0, 16.5f);
    }

    /// <summary>
    /// Hides the main panel and starts the staged fight. If the model holds a display nick for this
    /// id, it replaces the opponent's nick first. The fight's boolean result is reported back with
    /// model.FinishPK.
    /// </summary>
    void OnStartPK(ChArenaDetail target_info, int target_rank)
    {
        List<Vector3> pos_arr = new List<Vector3>();
        {
            pos_arr.Add(MainPostion);
            pos_arr.Add(MainPetPostion);
            pos_arr.Add(TargetPostion);
            pos_arr.Add(TargetPetPostion);
            string target_nick = model.GetRobNick(target_info.id);
            if (target_nick != null)
            {
                target_info.nick = target_nick;
            }
            _main_panel.Hide();
            System.Action<bool> cb = delegate(bool is_win){
                model.FinishPK(target_info.id, target_rank, is_win);
            };
            m_task.Start(SimulatePK(target_info, pos_arr, cb,true));
        }
    }

    /**
	 * target_info 目标玩家区域内战斗属性
	 * pos_arr 开始位置坐标数组 0 主角 1 跟随 2 竞技对手 ,3 对手跟随
	 * callback 回调 
	*/
    public IEnumerator SimulatePK(ChArenaDetail target_info, List<Vector3> pos_arr, System.Action<bool> callback,bool set_mainrole_pos=true)
    {
        ObjBehaviour target = null;
        ObjBehaviour target_pet = null;
        // The leave handler captures the variables themselves, so it sees the opponent created
        // further down. If the task ends before the spawn, target is still null and nothing is
        // removed.
        Task.SetLeave(delegate(){
            if (target == null)
                return;
            PluginMM.obj.RemoveObject(target.Data.aoi_id);
            if (target_pet != null)
                PluginMM.obj.RemoveObject(target_pet.Data.aoi_id);
        });
        
        ObjBehaviour main = PluginMM.mainRole.GetMainRole();
        // Puts the player into a fresh state for the fight: skills reset, optional repositioning,
        // full HP (reviving if dead) and protection set to zero.
        main.ClearSkillCD();
        if(set_mainrole_pos)
            main.PlaySetPos(pos_arr[0].x, pos_arr[0].z);
        PluginMM.mainRole.OnMainRoleDataChange();
        ObjBehaviour mainpet = PluginMM.mainRole.GetMainRolePet();
        if(mainpet != null && set_mainrole_pos)
            mainpet.PlaySetPos(pos_arr[1].x, pos_arr[1].z);
        if (main.IsDead)
        {
            PluginMM.obj.DoRelive(main, main.Data.max_hp, main.Data.max_hp_pet_in, main.Data.max_hp_pet_out, 0);
        }
        else
        {
            main.SetObjectHp(main.Data.max_hp, main.Data.max_hp_pet_in, main.Data.max_hp_pet_out);
        }
        main.SetSysProtectExpire(0);

        target = PluginMM.obj.model.AddLocalAreaner(target_info, pos_arr[2]);
        // Opponent power is compared with player power. Above 1.1 times, the opponent's speed
        // grows by twice the excess, capped at double. For example, 13200 against 10000 gives
        // 1.32, an add of 0.44 and speed times 1.44; a ratio of 1.6 or more doubles speed.
        float multiple = (float)(target.Data.fight_attrib.fight_capacity) / (float)(main.Data.fight_attrib.fight_capacity);
        if (multiple > 1.1f)
        {
            float multiple_add = (multiple - 1.1f) * 2;
            if (multiple_add > 1)
                multiple_add = 1;
            target.Data.speed *= (1 + multiple_add);
            Log.LogInfo("竞技多倍 {0}", multiple_add);
        }
        // The opponent's AI is held off during the countdown. _StartPK turns it on and raises
        // SkillSuccessPerc to 100.
        target.StartAutoAI = false;
        target.SkillSuccessPerc = 50;
        if (target_info.arena_fight_ch_pet != null)
        {
            target_pet = PluginMM.obj.model.AddLocalAreanerPet(target, target_info.arena_fight_ch_pet, pos_arr[3], target_info.kill_force, target_info.level);
            target_pet.transform.LookAt(main.transform);
        }
        
        main.LookAt(target.Data.pos, false);
        target.LookAt(main.Data.pos, false);
        if (target_pet != null)
        {
            target_pet.LookAt(main.Data.pos, false);
        }
        if (mainpet != null)
        {
            mainpet.LookAt(target.Data.pos, false);
        }
        main.CoolAdvanceSkill();
        target.CoolAdvanceSkill();

        // A three-count preparation panel with a matching 3000 wait. The 60-second countdown panel
        // matches the 60*1000 ms limit given to _StartPK.
        PreparePanel.Show(3, null);
        yield return 3000;

        _count_down_panel = TimeCountDownPanel.ShowMMSS(null, 60);
        yield return Task.Call(_StartPK(main, mainpet, target, target_pet, 60*1000, callback));
    }

    /// <summary>
    /// Runs the fight until the player dies, the opponent dies or max_time passes on the game
    /// clock. A timeout with both fighters alive counts as a loss.
    /// </summary>
    IEnumerator _StartPK(ObjBehaviour main, ObjBehaviour mainpet, ObjBehaviour target, ObjBehaviour target_pet, int max_time, System.Action<bool> callback)
    {
        // Whenever this task ends, including when it is stopped, the PK flag is cleared and
        // EndFight restores the player and removes the spawned opponent.
        Task.SetLeave(delegate(){
            _is_pk = false;
            EndFight(main, mainpet, target, target_pet);
            target.StartAutoAI = false;
        });
        _is_pk = true;
        main.AttackTarget = target;
        target.AttackTarget = main;
        target.SkillSuccessPerc = 100;
        target.StartAutoAI = true;

        bool is_win = false;
        long end_time = TimeUtils.GetGameTimeMs() + max_time;
        while (!main.IsDead && TimeUtils.GetGameTimeMs() <= end_time)
        {
            if (target.IsDead)
            {
                is_win = true;
                break;
            }
            yield return 100;
        }
        // Waits for attacks in progress to finish, then holds 2000 more before scene autoplay is
        // stopped and the result is reported.
        while (main.IsAttacking)
        {
            yield return null;
        }
        while (target.IsAttacking)
        {
            yield return null;
        }
        yield return 2000;
        if (PluginMM.autoPlay.IsScenePlay)
        {
            PluginMM.autoPlay.StopScenePlay();
        }
        callback(is_win);
    }

    /// <summary>
    /// Heals or revives the player and their pet. The pet gets its max HP with zero for both pet HP
    /// values. The opponent and its pet are removed, and the countdown panel is closed.
    /// </summary>
    void EndFight(ObjBehaviour main, ObjBehaviour mainpet, ObjBehaviour target, ObjBehaviour target_pet)
    {
        if(!main.IsUIDead){
            main.SetObjectHp(main.Data.max_hp,main.Data.max_hp_pet_in,main.Data.max_hp_pet_out);
        }else{
            PluginMM.obj.DoRelive(main, main.Data.max_hp,main.Data.max_hp_pet_in, main.Data.max_hp_pet_out,0);
        }
        main.RemoveFollowObjects();
        if (mainpet != null)
        { 
            if(!mainpet.IsDead){
                mainpet.SetObjectHp(mainpet.Data.max_hp, 0, 0);
            }else{
                PluginMM.obj.DoRelive(mainpet, mainpet.Data.max_hp,mainpet.Data.max_hp_pet_in, mainpet.Data.max_hp_pet_out, 0);
            }
        }
        if (target != null)
        {
            target.RemoveFollowObjects();
            PluginMM.obj.RemoveObject(target.Data.aoi_id);
            if (target_pet != null)
            {
                PluginMM.obj.RemoveObject(target_pet.Data.aoi_id);
            }
        }
        if (_count_down_panel != null)
        {
            _count_down_panel.Hide();
            _count_down_panel = null;
        }
    }

	/// <summary>
	/// During a PK the back press is consumed and routed to OnClickLeave. Otherwise it is left to
	/// the default handling.
	/// </summary>
	public override bool OnPressBack()
    {
        if (!_is_pk)
            return false;
        else{
            OnClickLeave();
            return true;
        }
    }

    /// <summary>
    /// Hides the main panel and toggles the test panel, creating it on first use.
    /// </summary>
    public void TestArena()
    {
        if (_main_panel != null)
        {
            _main_panel.Hide();
        }
        if (_test_panel == null)
        {
            ShowPanel<ArenaTestPanel>(ref _test_panel);
        }
        else if (_test_panel.Visible)
        {
            _test_panel.Hide();
        }
        else
        {
            _test_panel.Show();
        }
    }

    /// <summary>
    /// Refuses while a test run is still active. Otherwise it resets the counters and trace, turns
    /// on test mode and starts round one. Detailed tracing is on only when iTimes is below 2.
    /// </summary>
    public bool TestArena(int cid1, int cid2, int iTimes)
    {
        if (_test_mode && _test_task.IsRunning)
        {
            Log.LogError("错误 _iTimesLeft <= 0 {0}",_iTimesLeft);
            return false;
        }
        _test_mode = true;
        if (_test_task == null)
        {
            _test_task = new Task(true);
        }
        if (_test_task.IsRunning)
        {
            _test_task.Stop();
        }
        _iPlayer1WinTimes = 0;
        _iTimesLeft = iTimes;
        iTimesTotal = iTimes;
        PluginMM.arena.test_fighting = true;
        PluginMM.arena.test_fighting_trace_detail = (iTimes < 2);
        var SB = PluginMM.arena.m_pSB;
        SB.Remove(0, SB.Length);
        _test_task.Start(_TestArena(cid1, cid2));
        return true;
    }

    /// <summary>
    /// Plays one test round, then restarts itself on the same task while rounds remain. Details for
    /// both ids are requested when not cached, and each wait gives up with an on-screen tip after 3
    /// seconds.
    /// </summary>
    IEnumerator _TestArena(int cid1, int cid2)
    {
        if (!model.ArenaAttribDict.ContainsKey(cid1))
            model.GetAreaChInfo(cid1);
        if (!model.ArenaAttribDict.ContainsKey(cid2))
            model.GetAreaChInfo(cid2);

        float time_start = Time.time;
        while (!model.ArenaAttribDict.ContainsKey(cid1))
        {
            if (Time.time - time_start > 3f)
            {
                BaseMM.notice.ShowTip(string.Format("arena test: no data for {0}", cid1), false, false);
                yield break;
            }
            yield return null;
        }
        time_start = Time.time;
        while (!model.ArenaAttribDict.ContainsKey(cid2))
        {
            if (Time.time - time_start > 3f)
            {
                BaseMM.notice.ShowTip(string.Format("arena test: no data for {0}", cid2), false, false);
                yield break;
            }
            yield return null;
        }

        ChArenaDetail main_data = model.ArenaAttribDict[cid1];
        ChArenaDetail target_data = model.ArenaAttribDict[cid2];

        // Both sides are spawned as local fighters under AI control. GetCamp's test-mode rules
        // make them enemies of each other while leaving the player out.
        ObjBehaviour main = PluginMM.obj.model.AddLocalAreaner(main_data, MainPostion);
        ObjBehaviour target = PluginMM.obj.model.AddLocalAreaner(target_data, TargetPostion);
        ObjBehaviour main_pet = null;
        if (main_data.arena_fight_ch_pet != null)
        {
            main_pet = PluginMM.obj.model.AddLocalAreanerPet(main, main_data.arena_fight_ch_pet, MainPetPostion, main_data.kill_force, main_data.level);
        }
        ObjBehaviour target_pet = null;
        if (target_data.arena_fight_ch_pet != null)
        {
            target_pet = PluginMM.obj.model.AddLocalAreanerPet(target, target_data.arena_fight_ch_pet, TargetPetPostion, target_data.kill_force, target_data.level);
        }

        main.ClearSkillCD();
        main.AttackTarget = target;
        main.StartAutoAI = true;
        target.ClearSkillCD();
        target.AttackTarget = main;
        target.StartAutoAI = true;

        // cid1 is treated as the winner unless the main fighter dies first. Each cid1 win
        // increments _iPlayer1WinTimes, and the survivor's HP is kept for the log.
        int winner_cid = cid1;
        string main_nick = main_data.nick;
        string target_nick = target_data.nick;
        string hp_info = "";
        while (true)
        {
            if (main.IsDead)
            {
                winner_cid = cid2;
                hp_info = string.Format("hp:{0} pet_in:{1} pet_out:{2}", target.Data.hp, target.Data.pet_hp_in, target.Data.pet_hp_out);
                break;
            }
            if (target.IsDead)
            {
                ++_iPlayer1WinTimes;
                hp_info = string.Format("hp:{0} pet_in:{1} pet_out:{2}", main.Data.hp, main.Data.pet_hp_in, main.Data.pet_hp_out);
                break;
            }
            yield return 100;
        }

        main.RemoveFollowObjects();
        PluginMM.obj.RemoveObject(main.Data.aoi_id);
        if (main_pet != null)
        {
            PluginMM.obj.RemoveObject(main_pet.Data.aoi_id);
        }
        target.RemoveFollowObjects();
        PluginMM.obj.RemoveObject(target.Data.aoi_id);
        if (target_pet != null)
        {
            PluginMM.obj.RemoveObject(target_pet.Data.aoi_id);
        }
        _iTimesLeft--;

        // The next round is started on the same task, and this run ends here.
        if (_iTimesLeft > 0)
        {
            _test_task.Start(_TestArena(cid1, cid2));
            yield break;
        }
        // After a single round, logs the winner, the remaining HP and the trace buffer. After
        // several rounds it logs the totals; for example, 10 rounds with 7 wins for cid1 reads
        // 7/10 with a record of 7:3.
        if (iTimesTotal <= 1)
        {
            string winner_nick = winner_cid == cid1 ? main_nick : target_nick;
            Log.LogError("{0} {1} {2}", winner_nick, hp_info, PluginMM.arena.m_pSB.ToString());
            yield break;
        }
        Log.LogError("战斗结果 {3}/{0} ,{1}:{2} 输赢记录[{3}:{4}]", iTimesTotal, main_nick, target_nick, _iPlayer1WinTimes, iTimesTotal - _iPlayer1WinTimes);
    }
}
