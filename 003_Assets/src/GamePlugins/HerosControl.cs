/*
 * Runs the scene behaviour for a gate challenge. On entry it reads the scene info from the model
 * and, by the gate's status, either spawns robot enemies and offers a buff choice, shows a two-row
 * card-flip reward board, or plays the failure sequence. Handlers wired in OnAppInit feed events
 * back into the class: the first fight result starts the 150 countdown, deaths and timeout decide
 * the outcome, and a result update shows the pass panel and then the reward board. The
 * _in_behavior and _has_finish flags make death and timeout handlers act only while the scene is
 * active and only until one result is sent.
 */
using System;
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine;
using System.Collections;

public partial class HerosControl : SceneBehavior
{
    /// <summary>
    /// Source of the scene info, pass rewards and flip state; its events drive OnEnterScene and
    /// OnFightResult, and every result or flip request goes out through it.
    /// </summary>
    public HerosModel model;
    /// <summary>
    /// Panel references are null until first shown; ShowPanel receives them by ref so it can fill
    /// them in.
    /// </summary>
    HerosMainPanel _main_panel = null;
    HerosListPanel _hero_list_panel = null;
    HerosBarPanel _hero_bar_panel = null;
    HerosRandRewardPanel _hero_reward_panel = null;

    /// <summary>
    /// True only between EnterScene and LeaveScene. The handlers subscribed in OnAppInit are not
    /// removed here, so they check this flag to ignore events from other scenes.
    /// </summary>
    bool _in_behavior = false;
    /// <summary>
    /// Returned by CanAction; false on entry and set true only in BeginFight, after the buff step.
    /// </summary>
    bool _can_action = false;

    /// <summary>
    /// Created in BeginFight, started on the first fight result, hidden at the end of the failure
    /// sequence.
    /// </summary>
    TimeCountDownPanel _count_down_panel = null;
    /// <summary>
    /// Makes only the first fight result after entry start the countdown.
    /// </summary>
    bool _has_count_down = false;
    /// <summary>
    /// Set once a win or loss has been sent from a death or timeout, so later deaths or an expiring
    /// timer send nothing more; reset in EnterScene.
    /// </summary>
    bool _has_finish = false;

    /// <summary>
    /// Subscriptions and registration happen once at app start, not per entry, which is why every
    /// handler guards itself with the state flags.
    /// </summary>
    public override void OnAppInit()
    {
        model.EventSceneInfoUpdate += OnEnterScene;
        model.EventResultUpdate += OnFightResult;
        PluginMM.fight.model.OnFightResult += HandleFightWithMainrole;
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_HEROIC, this);
        PluginMM.obj.ObjAnimDeadEvent += HandleObjDie;

		PluginMM.shop.model.OnShopUpdate += updatedata;
	
		PluginMM.counter.model.CountersChangeEvent += CheckRedDot;
    }


    private void updatedata(int type)
    {
        // Only shop type 3 matters, the same shop the second-row price and limit are read from.
        if (type != 3)
            return;
		UpdateRewardPanel();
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
        return MainButtonMode.AARENA_PLAT_TREE;
    }

    /// <summary>
    /// Flags are reset before OnEnterScene because it returns early unless _in_behavior is true. If
    /// scene info has not arrived yet, OnEnterScene returns and runs again when
    /// EventSceneInfoUpdate fires.
    /// </summary>
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, (int)V_INDEX.英雄界面);
        PluginMM.camera.LockView.angle_y = 0;

        _in_behavior = true;
        _has_finish = false;
        _can_action = false;
        _has_count_down = false;
        OnEnterScene();
        InitBookEffect();
    }

    public override void LeaveScene()
    {
        _has_count_down = false;
        _in_behavior = false;
        // Clearing the info makes OnEnterScene wait for fresh data on the next entry instead of
        // reusing the old gate.
        model.SceneInfo = null;
    }

    public override bool CanAction()
    {
        return _can_action;
    }

    public override bool CanAutoplayUseLianji()
    {
        return true;
    }

    public override void OnClickLeave()
    {
        // Leaving happens only in the confirm callback; declining does nothing.
        CommonMessagePanel.ShowYesNo("",
            Lang.GetString("莽荒纪/LEAVE_HEROIC"),
            ()=>{
            PluginMM.scene.LeaveCurrentBehaviour();
        }, null);
    }

    public override bool OnPressBack()
    {
        // The back key shows the same confirmation instead of leaving directly.
        OnClickLeave();
        return true;
    }

    //开始战斗
    public void BeginFight()
    {
        _can_action = true;
        // OnTimeEnd is the expiry callback. StartCount is called later, in
        // HandleFightWithMainrole.
        _count_down_panel = TimeCountDownPanel.ShowMMSS(null, 150, (OnTimeEnd), false);
    }

    //与一个对手战斗
    void HandleFightWithMainrole(ObjFightResult result)
    {
        if (!_in_behavior)
        {
            return;
        }

        // After the first result sets this flag, later fight results return here and the countdown
        // is not restarted.
        if (_has_count_down)
        {
            return;
        }

        _has_count_down = true;

        // The panel is null if a fight result arrives before BeginFight has run.
        if (_count_down_panel != null)
        {
            _count_down_panel.StartCount();
        }

    }

    //死亡
    void HandleObjDie(DieEventParam param)
    {
        if (!_in_behavior)
        {
            return;
        }

        if (_has_finish)
        {
            return;
        }

        // The main role dying is an immediate loss; _has_finish is set so the timeout cannot send
        // a second result.
        if (param.dead_obj != null && param.dead_obj.IsMainRole)
        {
            model.SendResult(false);
            OnFail();
            _has_finish = true;
            return;
        }

        // Any other death counts as a win only when no enemy is found within 1000 of the main
        // role. With three robots, the first two deaths still find a survivor and return; the
        // third finds none and sends a win.
        ObjBehaviour target = PluginMM.obj.FindNearestEnemy(PluginMM.mainRole.GetMainRole(), 1000f, false);
        if (target != null)
        {
            return;
        }
        else
        {
            model.SendResult(true);
            _has_finish = true;
        }
    }

    //时间到了，为失败
    void OnTimeEnd()
    {
        // If a result was already sent by a death, the timer expiring does nothing; otherwise
        // running out of time is a loss.
        if (_has_finish)
        {
            return;
        }

        _has_finish = true;
        model.SendResult(false);
        OnFail();
    }

    public void ShowMainPanel()
    {
        // Asks the model for fresh info before the panel is shown.
        model.AskInfo();
        ShowPanel(ref _main_panel);
    }

    public void CheckMainPanelEffect(bool visable)
    {
        // Does nothing unless the main panel exists and is visible.
        if (_main_panel == null || !_main_panel.Visible)
            return;

        _main_panel.CheckEffectVisable(visable);
    }

    public void ShowHeroListPanel()
    {
        ShowPanel(ref _hero_list_panel);
    }

    //进入场景时
    void OnEnterScene()
    {
        // Reached both from EnterScene and from the model's info event, so it needs scene info and
        // an active scene before acting.
        if (model.SceneInfo == null)
        {
            return;
        }

        if (!_in_behavior)
        {
            return;
        }

        // A gate already marked as passed reports a win at once, with no fight.
        if (model.SceneInfo.pre_gate.is_prepassed == true)
        {
            model.SendResult(true);
            return;
        }

        // Status 1 starts the fight setup, 2 shows the reward board, 3 plays the failure sequence;
        // any other value leaves the scene as is.
        switch (model.SceneInfo.pre_gate.status)
        {
            case 1:
                AddSelfBuffer();
                // AddEnemy appends each spawned robot's prof here, and _ShowBufferList uses the
                // list to pick which buff pools apply.
                List<int> profs = new List<int>();
                var enemy = AddEnemy(profs);
                ShowPanel(ref _hero_bar_panel);
                SceneTask.Run(_ShowBufferList(profs));
                break;
            case 2:
                ShowFanpaiReward();
                break;
            case 3:
                OnFail();
                break;
        }
    }

    //显示翻牌奖励
    void ShowFanpaiReward()
    {
        // Builds two rows of four cards. Unopened cards show a random entry from the gate's free
        // or paid reward list; positions already flipped, per reward_info, are then overwritten
        // with the real rewards.
        var gate_id = model.SceneInfo.pre_gate.cur_gateid;
        var gated = DB.HeroicMap[gate_id];

        HerosRandRewardPanel.PanelParam param = new HerosRandRewardPanel.PanelParam();
        param.first_line = new List<HerosRandRewardPanel.PanelRewardItem>();
        //不需要金币
        for (int i = 1; i <= 4; i++)
        {
            HerosRandRewardPanel.PanelRewardItem reward = new HerosRandRewardPanel.PanelRewardItem();
            EquipItem item = new EquipItem();
            // Random.Range with ints excludes the upper bound, so the index is 0..Count-1;
            // reward_free must be non-empty, since Range(0, 0) returns 0 and indexing would fail.
            int index = UnityEngine.Random.Range(0, gated.reward_free.Count);
            // Each reward entry is an ArrayList whose element 0 is the item id and element 1 the
            // stack count.
            var free_array = (ArrayList)gated.reward_free[index];
            item.equip_id = ConvertUtils.ToInt(free_array[0].ToString());
            item.stack_num = ConvertUtils.ToInt(free_array[1].ToString());
            reward.is_open = false;
            reward.gold = 0;
            reward.equip = item;
            param.first_line.Add(reward);
        }
        // The free row allows one flip; the paid row's limit comes from the shop below.
        param.first_line_times = 1;

        param.second_line = new List<HerosRandRewardPanel.PanelRewardItem>();
        //需要金币
        for (int i = 1; i <= 4; i++)
        {
            HerosRandRewardPanel.PanelRewardItem reward = new HerosRandRewardPanel.PanelRewardItem();
            EquipItem item = new EquipItem();
            int index = UnityEngine.Random.Range(0, gated.reward_needmoney.Count);
            var money_array = (ArrayList)gated.reward_needmoney[index];
            item.equip_id = ConvertUtils.ToInt(money_array[0].ToString());
            item.stack_num = ConvertUtils.ToInt(money_array[1].ToString());
            reward.is_open = false;
            reward.gold = GetGoldRewardPrice();
            reward.equip = item;
            param.second_line.Add(reward);
        }
        param.second_line_times = GetGoldRewardMaxNumber();

        var reward_info = model.SceneInfo.pre_gate.reward_info;
        if (reward_info.free_pos != null)
        {
            int fanpai_times = 0;
            // Positions here are 1-based, and the n-th listed position pairs with the n-th reward.
            // For example, free_pos [3] with one reward opens first_line[2] showing that reward.
            foreach (var pos in reward_info.free_pos)
            {
                param.first_line[pos - 1].is_open = true;
                param.first_line[pos - 1].equip.equip_id = reward_info.free_rewards[fanpai_times].id;
                param.first_line[pos - 1].equip.stack_num = reward_info.free_rewards[fanpai_times].num;
                ++fanpai_times;
            }
        }

        if (reward_info.notfree_pos != null)
        {
            int fanpai_times = 0;
            foreach (var pos in reward_info.notfree_pos)
            {
                param.second_line[pos - 1].is_open = true;
                param.second_line[pos - 1].equip.equip_id = reward_info.notfree_rewards[fanpai_times].id;
                param.second_line[pos - 1].equip.stack_num = reward_info.notfree_rewards[fanpai_times].num;
                ++fanpai_times;
            }
        }

        param.OnFirstLineClick = OnFirstLineClick;
        param.OnSecondLineClick = OnSecondLineClick;
        param.OnLastClick = OnLastClick;

        _hero_reward_panel = HerosRandRewardPanel.ShowReward(param);
    }

    //第一行翻牌
    void OnFirstLineClick(int pos)
    {
        // Once any free position is recorded, further clicks return, so the free row flips at most
        // once.
        Assert.AssertTrue(_hero_reward_panel != null);
        var param = _hero_reward_panel.Param;

        var reward_info = model.SceneInfo.pre_gate.reward_info;
        if (reward_info.free_pos != null && reward_info.free_pos.Count >= 1)
        {
            return;
        }

        if (reward_info.free_pos != null && reward_info.free_pos.Contains(pos))
        {
            return;
        }

        if (reward_info.free_pos == null)
        {
            reward_info.free_pos = new List<int>();
        }
        // Records the click before the request, so a quick second click hits the check above.
        reward_info.free_pos.Add(pos);

        // pos indexes the row directly here and is sent to the model and the panel as pos + 1.
        model.Fanpai(true, pos + 1);

        // Takes the reward matching this flip (index Count - 1), so free_rewards must already hold
        // an entry at that index.
        var reward_free = reward_info.free_rewards[reward_info.free_pos.Count - 1];
        param.first_line[pos].equip.equip_id = reward_free.id;
        param.first_line[pos].equip.stack_num = reward_free.num;

        _hero_reward_panel.Fanpai(true, pos + 1);
    }

    //第二行翻牌
    void OnSecondLineClick(int pos)
    {
        // When the active shop is closed, the flip costs gold after a confirmation. When it is
        // open, the player must own the shop item instead, and with none the shop tip for that
        // item opens.
        if (!PluginMM.shop.model.is_active_shopOpen())
        {
            var price = GetGoldRewardPrice();
            CommonMessagePanel.ShowYesNo("",
                Lang.GetString("L_HEROS_WAR/FANPAI_NEED_MONEY", TipsUtils.GetConsumeTips(price, true)),
                 ()=>{
                    model.Fanpai(false, pos + 1);
            }, null,
                "GOLD_ADD");
            return;
        }

        int times = PluginMM.packageControl.model.GetEquipNumberByID(21010823, false);
        if (times <= 0)
        {
            PluginMM.shop.model.GoActiveShopTip(21010823);
            return;
        }

        model.Fanpai(false, pos + 1 );
	}

    //使用第二行奖励
    public void OnNotFreeFanpai(int pos, PackRedGodd.EquipIdNum item)
    {
        Assert.AssertTrue(_hero_reward_panel != null);
        var param = _hero_reward_panel.Param;

        var reward_info = model.SceneInfo.pre_gate.reward_info;
        var notfree_reward = reward_info.notfree_rewards[reward_info.notfree_pos.Count - 1];
        param.second_line[pos - 1].equip.equip_id = notfree_reward.id;
        param.second_line[pos - 1].equip.stack_num = notfree_reward.num;
        foreach (var r in param.second_line)
        {
            r.gold = GetGoldRewardPrice();
        }
        _hero_reward_panel.Fanpai(false, pos);
    }

    void UpdateRewardPanel()
    {
        // Runs only while the reward board is shown; it refreshes the paid-row remaining count
        // after a shop update.
        if (_hero_reward_panel == null || !_hero_reward_panel.Visible)
            return;
        
        var param = _hero_reward_panel.Param;
        param.second_line_times = GetGoldRewardMaxNumber();

        _hero_reward_panel.UpdateLeftTimes(false);

    }

    void OnLastClick()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    //第二行能使用金币刷新的次数
    public int GetGoldRewardMaxNumber()
    {
        // Shop 3 and the same item id used in OnSecondLineClick; the remaining count comes from
        // the shop limit helper.
        var shop_equip = PluginMM.shop.model.GetShopEquipByid(3, 21010823);
        return ShopUtils.get_limitnum(shop_equip);
    }

    //第二行使用金币刷新需要的价格
    public int GetGoldRewardPrice()
    {
        // The price for buying one of that item, given what has already been bought.
        var shop_equip = PluginMM.shop.model.GetShopEquipByid(3, 21010823);
        var buy_info = PluginMM.shop.model.GetItemShopinfoByid(3, shop_equip.id);
        int price = ShopUtils.getNeedMoney(shop_equip, buy_info, 1);
        return price;
    }

    void OnFail()
    {
        SceneTask.Run(_OnFail());
    }

    IEnumerator _OnFail()
    {
        // Registers a time-scale restore with the task's leave hook, in addition to the explicit
        // resume after the wait.
        Task.SetLeave(() =>
        {
            TimeUtils.ResumeTimeScale();
        });

        // Half speed while the failure effect plays, then normal speed again after the wait.
        TimeUtils.SetTimeScale(0.5f);

        var effect = PluginMM.mainui.PlayEffect(((int)UI2DEffectID.YOU_XIN).ToString(), 0);
        SoundManager.PlayUISound(50015, false, false);

        yield return 1000;

        TimeUtils.ResumeTimeScale();
        effect.StopNow();

        string message = Lang.GetString("L_HEROS_WAR/LEAVE_WHEN_FIGHT_OR_AUTO");
        // Confirming leaves the scene. The countdown is hidden after the panel is shown, so it
        // stops being displayed once the loss is reported.
        BehaviorConfirmPanel.Show(message, false, Lang.GetString("COMMON_CONFIRM"), Lang.GetString("CANCEL"), ()=>{
            PluginMM.scene.LeaveCurrentBehaviour();
        },
            5);

        if (_count_down_panel != null)
        {
            _count_down_panel.Hide();
        }
    }



    IEnumerator _ShowBufferList(List<int> profs)
    {
        // Plays an effect for a fixed wait, then offers three random buffs from the gate's pools.
        var effect = PluginMM.mainui.PlayEffect("10201", 0);
        yield return 2500;
        effect.StopNow();
        var buffers = GetRandomBuffers(profs);
        bool has_next = HerosBufferPanel.ShowBufferList(buffers);
        // If the buff panel reports no further step, the fight starts immediately; otherwise this
        // method does not start it.
        if(!has_next)
        {
            BeginFight();
        }
    }

    void OnFightResult()
    {
        // Without pass rewards nothing can be shown, so it logs and leaves the behaviour.
        if (model.PassReward == null)
        {
            Log.LogError("PassRewward is null!");
            PluginMM.scene.CurrentBehavior.LeaveBehavior();
            return;
        }

        List<EquipItem> reward = new List<EquipItem>();
        foreach(var cost in model.PassReward)
        {
            EquipItem item = new EquipItem();
            item.equip_id = cost.id;
            item.stack_num = cost.num;
            reward.Add(item);
        }

        // The reward board appears only from the pass panel's callback, after which running
        // scenarios are stopped.
        HerosPassOKPanel.Show(model.SceneInfo.pre_gate.cur_gateid, reward, new Action(() =>
        {
            ShowFanpaiReward();
            PluginMM.scenario.StopAll();
        }));
    }

    void AddSelfBuffer()
    {
        Assert.AssertTrue(model.SceneInfo.pre_gate != null);
        var main_role = PluginMM.mainRole.GetMainRole();
        Assert.AssertTrue(main_role != null);
        var cur_gateid = model.SceneInfo.pre_gate.cur_gateid;
        var gateid = DB.HeroicMap[cur_gateid];
    }

    /// <summary>
    /// Spawns robots_num robots, each a random pick from robot_ids, so repeats are possible.
    /// robots_pos holds x,z pairs: with robots_num 2 and robots_pos [a,b,c,d], robot 1 stands at
    /// (a,0,b) and robot 2 at (c,0,d). The assert checks that the length is exactly twice the
    /// count.
    /// </summary>
    List<ObjBehaviour> AddEnemy(List<int> profs)
    {
        var main_role = PluginMM.mainRole.GetMainRole();
        List<ObjBehaviour> enemy = new List<ObjBehaviour>();
        var cur_gateid = model.SceneInfo.pre_gate.cur_gateid;
        var gateid = DB.HeroicMap[cur_gateid];
        Assert.AssertTrue(gateid.robot_ids != null && gateid.robot_ids.Length > 0);
        Assert.AssertTrue(gateid.robots_pos != null && gateid.robots_pos.Length == gateid.robots_num * 2, "Config error: wrong robt_pos field in table: Heroic");
        for (int i = 1; i <= gateid.robots_num; ++i)
        {
            int rand = UnityEngine.Random.Range(0, gateid.robot_ids.Length);
            var robot_base = DB.RobotBaseMap[gateid.robot_ids[rand]];
            profs.Add(robot_base.prof);
            var robot = AddRobot(robot_base, new Vector3(gateid.robots_pos[(i - 1) * 2],
                0f, gateid.robots_pos[(i - 1) * 2 + 1]));
            robot.LookAt(main_role.Data.pos);

            // A robot with a fight pet gets it spawned at a random spot around the robot, also
            // facing the main role.
            if (robot_base.fight_pet_id > 0)
            {
                var pos = VectorUtils.VECTOR3(PluginMM.scene.GetRandomPos(robot.Data.pos.x, robot.Data.pos.z, 3));
                var pet = AddRobotPet(DB.SpecPetBaseMap[robot_base.fight_pet_id], robot, pos);
                pet.LookAt(main_role.Data.pos);
            }

            enemy.Add(robot);
        }
        return enemy;
    }

	//添加机器人宠物
    ObjBehaviour AddRobotPet(SpecPetBase pet_base, ObjBehaviour master, Vector3 postion)
	{
		// Builds a pet object at full hp, tied to its master by aoi id and moving at the master's
		// speed.
		var data = new ObjData();
        var fight_attrib = FightAttribFunc.CreateFightAttrib(pet_base);

        var appear = new PetAppearData();
        appear.pet_level = pet_base.level;
        appear.max_hp = pet_base.max_hp;
        data.appear = appear;
        data.SetObjectHp(pet_base.max_hp, 0, 0);
        data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET;
        appear.SetBaseId(pet_base.pet_id);
        data.base_id = pet_base.pet_id;
        data.fight_attrib = fight_attrib;
        data.master_aoi_id = master.Data.aoi_id;
        data.speed = master.Data.speed;
        data.pos = PluginMM.scene.GetPos(postion.x, postion.z);

        var pet = PluginMM.obj.AddObject(data, true);

        return pet;
	}

    //添加机器人
    ObjBehaviour AddRobot(RobotBase rbase, Vector3 postion)
    {
        // Builds a player-type object with aoi id 0. Its hp includes the max hp of each merged pet
        // whose id is above 0.
        var data = new ObjData();
        data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
        data.aoi_id = 0;
        data.pos = PluginMM.scene.GetPos(postion.x, postion.z);

        long hp_pet_in = 0;
        long hp_pet_out = 0;

        if (rbase.heti_in_pet_id > 0)
        {
            hp_pet_in = DB.SpecPetBaseMap[rbase.heti_in_pet_id].max_hp;
        }
        if (rbase.heti_out_pet_id > 0)
        {
            hp_pet_out = DB.SpecPetBaseMap[rbase.heti_out_pet_id].max_hp;
        }
        data.SetObjectHp(rbase.max_hp, hp_pet_in, hp_pet_out);
        data.speed = 0.006f;

        var fight_attrib = FightAttribFunc.CreateFightAttrib(rbase);
        data.fight_attrib = fight_attrib;

        var skill_data = new ObjSkillData();

        int prof = rbase.prof;
        // Each of profs 1 to 3 gets six fixed skills plus one more; Range(1, 3) returns 1 or 2, so
        // prof 1 gets 10108 or 10109. Any other prof gets no skills.
        switch (prof)
        {
            case 1:
                skill_data.AddSkill(10101, 3);
                skill_data.AddSkill(10102, 3);
                skill_data.AddSkill(10103, 3);
                skill_data.AddSkill(10104, 3);
                skill_data.AddSkill(10105, 3);
                skill_data.AddSkill(10106, 3);
                skill_data.AddSkill(10107 + UnityEngine.Random.Range(1, 3), 3);
                break;
            case 2:
                skill_data.AddSkill(10201, 3);
                skill_data.AddSkill(10202, 3);
                skill_data.AddSkill(10203, 3);
                skill_data.AddSkill(10204, 3);
                skill_data.AddSkill(10205, 3);
                skill_data.AddSkill(10206, 3);
                skill_data.AddSkill(10207 + UnityEngine.Random.Range(1, 3), 3);
                break;
            case 3:
                skill_data.AddSkill(10301, 3);
                skill_data.AddSkill(10302, 3);
                skill_data.AddSkill(10303, 3);
                skill_data.AddSkill(10304, 3);
                skill_data.AddSkill(10305, 3);
                skill_data.AddSkill(10306, 3);
                skill_data.AddSkill(10307 + UnityEngine.Random.Range(1, 3), 3);
                break;
        }

        var appear = new RoleAppearData();
        appear.prof = (byte)rbase.prof;
        appear.aoi_type = data.aoi_type;
        appear.max_hp = rbase.max_hp;
        appear.max_hp_pet_in = hp_pet_in;
        appear.max_hp_pet_out = hp_pet_out;
        appear.nick = rbase.nick;

        //翅膀
        if (rbase.wing_ids != null && rbase.wing_ids.Length > 0)
        {
            // Each looks slot takes a random id when its list is non-empty; otherwise the appear
            // data keeps its default.
            appear.wing_equip_id = rbase.wing_ids[UnityEngine.Random.Range(0, rbase.wing_ids.Length)];
        }

        appear.level = (byte)rbase.level;
        // Range(1, 3) gives gender 1 or 2.
        appear.gender = (byte)UnityEngine.Random.Range(1, 3);

        //时装
        if (rbase.cloth_ids != null && rbase.cloth_ids.Length > 0)
        {
            appear.avatar_id = rbase.cloth_ids[UnityEngine.Random.Range(0, rbase.cloth_ids.Length)];
        }

        //神兵
        if (rbase.shenbing_ids != null && rbase.shenbing_ids.Length > 0)
        {
            appear.shenbing_id = rbase.shenbing_ids[UnityEngine.Random.Range(0, rbase.shenbing_ids.Length)];
        }

        //武器
        if (rbase.weapon_ids != null && rbase.weapon_ids.Length > 0)
        {
            appear.weaponid = rbase.weapon_ids[UnityEngine.Random.Range(0, rbase.weapon_ids.Length)];
        }

        // Expiry is set to int.MaxValue, the furthest possible value.
        appear.weapon_expire = int.MaxValue;
        appear.partical_expire = int.MaxValue;
        data.appear = appear;

        var obj = PluginMM.obj.AddObject(data, true);
        // Skill data is attached after AddObject returns the object.
        obj.Data._cache_skill_data = skill_data;

        bool has_pet_in = rbase.heti_in_pet_id > 0;
        if (has_pet_in)
        {
            var pet = new ChPet();
            // Each pet's attributes are copied from its pet table row into a fresh ChPet.
            ConvertUtils.CopyProbufFields(DB.SpecPetBaseMap[rbase.heti_in_pet_id], pet);

            obj.pet_in_attrib = pet;
        }

        bool has_pet_out = rbase.heti_out_pet_id > 0;
        if (has_pet_out)
        {
            var pet = new ChPet();
            ConvertUtils.CopyProbufFields(DB.SpecPetBaseMap[rbase.heti_out_pet_id], pet);

            obj.pet_out_attrib = pet;
        }

        if (rbase.fight_pet_id > 0)
        {
            var pet = new ChPet();
            ConvertUtils.CopyProbufFields(DB.SpecPetBaseMap[rbase.fight_pet_id], pet);

            obj.fight_pet_attrib = pet;
        }

        // Every robot gets camp int.MaxValue, so all robots share one camp.
        obj.SetCamp(int.MaxValue);

        return obj;
    }

    /// <summary>
    /// The pool is the base buff ids plus the prof lists for each prof present (1, 2, 3), skipping
    /// ids already added from those lists. Three picks are then drawn without replacement: from
    /// [a,b,c,d], each pick is removed, so the three returned entries come from different pool
    /// slots. The assert requires at least three.
    /// </summary>
    List<int> GetRandomBuffers(List<int> profs)
    {
        var gateid = model.SceneInfo.pre_gate.cur_gateid;
        var gated = DB.HeroicMap[gateid];

        var buffer_index = gated.self_buffer_lib;
        var buffer_gated = DB.HeroRandBufferLibMap[buffer_index];

        var random_bufferid = new List<int>();

        int ids;
        if (buffer_gated.base_buff_ids != null)
        {
            foreach (var id in buffer_gated.base_buff_ids)
            {
                ids = id;
                random_bufferid.Add(ids);
            }
        }

        if (profs.Contains(1))
        {
            foreach (var id in buffer_gated.xuezu_buff_ids)
            {
                ids = id;
                if (!random_bufferid.Contains(ids)) random_bufferid.Add(ids);
            }
        }

        if (profs.Contains(2))
        {
            foreach (var id in buffer_gated.fashi_buff_ids)
            {
                ids = id;
                if (!random_bufferid.Contains(ids)) random_bufferid.Add(ids);
            }
        }

        if (profs.Contains(3))
        {
            foreach (var id in buffer_gated.zhanshi_buff_ids)
            {
                ids = id;
                if (!random_bufferid.Contains(ids)) random_bufferid.Add(ids);
            }
        }

        Assert.AssertTrue(random_bufferid.Count >= 3, "buffer小于三个,在HeroRandBufferLib配置");
        List<int> buffers = new List<int>();

        for (int i = 1; i <= 3; ++i)
        {
            int rand = UnityEngine.Random.Range(0, random_bufferid.Count);
            buffers.Add(random_bufferid[rand]);
            random_bufferid.RemoveAt(rand);
        }

        return buffers;
    }
    void CheckRedDot()
    {
        // The flag path is the menu path joined with the item name for this activity.
        string name = WUFABU.TREE_PLAT_MENU_HEROS_WAR_PATH + DailyWanfaUILogic.GetItemName(DailyActiveDef.HerosWar);

        var counter = PluginMM.counter.GetCounter(115);
        if (counter == null)
            return;

        if (!PluginMM.func_open.IsFuncOpen(176))
            return;

        // The flag shows only when the counter's two values differ. For example, store-up 2 and
        // count 2 remove it; store-up 3 and count 1 add it.
        if (counter.now_storeup_count - counter.count == 0)
        {
            mygui2.UILogic.RemoveFlag(name);
        }
        else
        {
            mygui2.UILogic.AddFlag(name);
        }

    }

    /// <summary>
    /// Only four scene ids map to an effect; any other scene adds none.
    /// </summary>
    void InitBookEffect()
    {
        int effectid;
        switch (PluginMM.scene.model.scene_id)
        {
            case 60030:
                effectid = 34060520;
                break;
            case 60029:
                effectid = 34060540;
                break;
            case 60028:
                effectid = 34060530;
                break;
            case 60027:
                effectid = 34060510;
                break;
            default:
                effectid = 0;
                break;
        }
        if (effectid <= 0)
            return;

        // The effect sits at the origin under the GameObject named Objects, which must exist,
        // since Find returns null otherwise and .transform would fail. Its duration is
        // int.MaxValue.
        BaseApp.simpleEffect.AddEffect(effectid.ToString(), Vector3.zero, 0f, int.MaxValue, null, GameObject.Find("Objects").transform, null);
    }
}
