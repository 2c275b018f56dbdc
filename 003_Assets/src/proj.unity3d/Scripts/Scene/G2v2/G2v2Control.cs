using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;
#if UNITY_EDITOR
using condition;
#endif

public partial class G2v2Control : SceneBehavior
{	
	//根据服务器消息过来的我的阵营和对方阵营的值进行修改
	//目前是（1,2）是使用这个值
	public const int G2v2MyCamp = 1;
	public const int G2v2TargetCamp = 2;

	public G2v2Model model;

	G2v2StartPanel m_startpanel;
	G2v2ResultPanel m_resutlpanel;
	G2v2TipPanel m_tippanel;

    public int myRobotNum;

    public int targetRobotNum;

	public bool m_inBehavior = false;
    
    public bool m_gamestart = false;

	public G2v2MapManger g2v2MapMgr = new G2v2MapManger();
   
	private Task m_endGameTask;
    private Task m_startTask;

    #region override
    public override void OnAppInit()
	{
		PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_2V2,this);
	}

    public override ReliveConf GetShowRelive()
    {
		ReliveConf config = new ReliveConf();
		config.localReliveTime = (int)4 ;
		if (PluginMM.role.model.role.level > 40)
		{
			config.RelivePos = new Vector2(g2v2MapMgr.myhome_pos.x, g2v2MapMgr.myhome_pos.z);
		}

		return config;
    }

    public override MainUIMode GetMainUIMode()
	{
		LogTrace();
		return MainUIMode.g2v2Scene;
	}

	public override MainButtonMode GetMainButtonMode()
	{
		LogTrace();
		return MainButtonMode.Leave;
	}

	public override bool ShowFightCount()
	{
		return true;
	}
	public override Vector2? GetSupplyPostion(ObjBehaviour obj)
	{
		if (obj.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER)
		{
			if (obj.Data.zhenyin == 1)
			{
				return new Vector2(g2v2MapMgr.myhome_pos.x, g2v2MapMgr.myhome_pos.z);
			}
			else
			{
				return new Vector2(g2v2MapMgr.targethome_pos.x, g2v2MapMgr.targethome_pos.z);
			}
		}
		return null;
	}

	public override bool AutoSupply(ObjBehaviour obj,out float pecent)
	{
		float distance = 0;
		pecent = 0f;
		bool flag = false;
		if (obj.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_BASE_CREATURE)
		{
			if (obj.Data.zhenyin == 1)
			{
				distance = VectorUtils.Distance2D(obj.Data.Pos2, new Vector2(g2v2MapMgr.myhome_pos.x, g2v2MapMgr.myhome_pos.z));
			}
			else
			{
				distance = VectorUtils.Distance2D(obj.Data.Pos2, new Vector2(g2v2MapMgr.targethome_pos.x, g2v2MapMgr.targethome_pos.z));
			}
			if(distance < 4.0){
				flag = true;
				pecent = 0.2f;
			}else{
				pecent = 0.1f;
			}
		}
		else
		{
			if (obj.Data.zhenyin == 1)
			{
				flag = true;
			}else{
				pecent = 0;
				flag = false;
			}
		}
		return flag;
	}
    #endregion
    public override void EnterScene()
    {
		LogTrace();
		PluginMM.fightcount.OnFightCountChange += updateScore;
        PluginMM.obj.ObjAnimDeadEvent += RoleDie;
		m_inBehavior = true;
        model.SendGetRobot(3);
		ShowPrepare();
        PluginMM.camera.LockView.offset_y = 1.5f;
        PluginMM.camera.LockView.angle_y = 0f;
        PluginMM.camera.LockView.angle_x = 40f;
        PluginMM.camera.LockView.distance = 21f;
    }

    public override void LeaveScene()
    {
		PluginMM.fightcount.OnFightCountChange -= updateScore;
        PluginMM.obj.ObjAnimDeadEvent -= RoleDie;
        g2v2MapMgr.StopMapTask();
        if (null != m_endGameTask)
        {
            m_endGameTask.Stop();
        }
    	if (m_startTask != null)
		{
			m_startTask.Stop();
		}
        m_inBehavior = false;
        m_gamestart = false;
        PluginMM.fightcount.End();
		base.LeaveScene();
    }

    public override void CollectDepends(SceneResPack pack)
    {
        base.CollectDepends(pack);
        g2v2MapMgr.CollectDepends(pack);
    }

    public override void SetDefaultAI(ObjBehaviour obj)
    {
        switch (obj.Data.aoi_type)
        {
            case AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER:
            case AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER:
                obj.StartMobaFight();
                break;
            case AoiObjectType.AOI_OBJECT_TYPE_ID_BASE_CREATURE:
            default:
                base.SetDefaultAI(obj);
                break;
        }
    }

    /// <summary>
    /// 根据技能释放目标判断是否攻击
    /// </summary>
    public override bool IsCanBeAttack(ObjBehaviour obj)
    {
        bool read = true;
        int id = 0;
        if (!m_gamestart)
        {
            read = false;
        }
        else if (obj == g2v2MapMgr.my_home)
        {
            for (id = 0; id < g2v2MapMgr.my_towerList.Count; id++)
            {
                if (g2v2MapMgr.my_towerList[id].IsAlive)
                {
                    read = false;
                    break;
                }
            }
        }
        else if (obj == g2v2MapMgr.target_home)
        {
            for (id = 0; id < g2v2MapMgr.target_towerList.Count; id++)
            {
                if (g2v2MapMgr.target_towerList[id].IsAlive)
                {
                    read = false;
                    break;
                }
            }
        }
        return read;
    }

    /// <summary>
    /// 根据角色状态判断它是否可以攻击
    /// </summary>
    public override bool IsCanAttack()
    {
		bool read = false ;
		if(m_gamestart){
			read = true;
		}else{
			read = false;
		}
		return read ;
    }
    /// <summary>
    /// 根据角色状态判断它是否可移动
    /// </summary>
    public override bool CanAction()
    {
		bool read = false ;
		if(m_gamestart){
			read = true;
		}else{
			read = false;
		}
		return read ;
    }

    public override bool RemoveDead(ObjBehaviour obj)
    {
        bool useAnim = false;

        if (obj == null || !ObjUtils.IsMobaTowerOrHome(obj.Data))          //不是塔和家园
        {
            useAnim = true;
        }
        return useAnim;
    }

    public override void OnClickLeave()
    {
		PluginMM.scene.ShowLeaveBehaviour(null,null);
    }

    void RoleDie(DieEventParam param)
    {
        RobotPlayer robot;

        bool is_my_unit;
        bool all_tower_dead;
        int index;
		if (!m_inBehavior)
		{
			return;
		}
        if (param.dead_obj == g2v2MapMgr.my_home)
        {
            GameEnd(false);
        }
        else if (param.dead_obj == g2v2MapMgr.target_home)
        {
            GameEnd(true);
        }
		else if(ObjUtils.IsPlayerOrRobot(param.dead_obj.Data.aoi_type))
		{
			if (!param.dead_obj.IsMainRole)
			{
				robot = g2v2MapMgr.GetRobto(param.dead_obj.Data.aoi_id);
				if (robot != null)
				{
					is_my_unit = (param.dead_obj.Data.zhenyin == 1);
					if (is_my_unit)
					{
						robot.Relive(10, g2v2MapMgr.myhome_pos);
					}
					else
					{
						robot.Relive(20, g2v2MapMgr.targethome_pos);
					}
				}
			}
        }
		else if (param.dead_obj.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
		{
            all_tower_dead = true;
            for (index = 0; index < g2v2MapMgr.target_towerList.Count; index++)
            {
                if (g2v2MapMgr.target_towerList[index].IsAlive)
                {
                    all_tower_dead = false;
                    break;
                }
            }

            if (all_tower_dead)
            {
                g2v2MapMgr.target_home.AddMobaTowerProtectEffect(false);
            }
        }
    }

    void updateScore()
	{
		ObjBehaviour me = PluginMM.mainRole.GetMainRole();
		int my_kill = 0;
		int their_kill = PluginMM.fightcount.GetCountInfo(me).die_num;

		for (int i = 0; i < g2v2MapMgr.RobotList.Count; i++)
		{
			ObjBehaviour obj = g2v2MapMgr.RobotList[i].RobotObj;
			if (obj.Data.zhenyin == 1)
			{
				their_kill += PluginMM.fightcount.GetCountInfo(obj).die_num;
			}
			else
			{
				my_kill += PluginMM.fightcount.GetCountInfo(obj).die_num;
			}
		}
		string extraInfo = string.Format("A:{0}  B:{1}", my_kill, their_kill);
		if (BuilderConfig.lang_id == "cn")
		{
			extraInfo = string.Format("阵营A:{0}  阵营B:{1}", my_kill, their_kill);
		}
		PluginMM.mainui.small_map.SetExtraInfo(extraInfo);
	}
   
    public void ShowPrepare()
    {
        ShowPanel<G2v2StartPanel>(ref m_startpanel);
    }
    public void GameEnd(bool win)
    {
        Log.LogInfo("game over");
        PluginMM.obj.LocalAI_StopAll();
        PluginMM.fightcount.End();
		m_gamestart = false;
        g2v2MapMgr.StopMapTask();
        if (m_endGameTask == null)
        {
            m_endGameTask = new Task(true);
        }
        if (!m_endGameTask.IsRunning)
        {
            m_endGameTask.Start(_endGameTask(win));
        }
    }

    public void ShowResultPanel(bool win)
    {
        ShowPanelIfHide<G2v2ResultPanel>(ref m_resutlpanel);
		m_resutlpanel.winFlag = win;
    }

    IEnumerator _endGameTask(bool win)
    {
        Vector3 cameraPos = PluginMM.camera.GetCameraPos();
        if (win)
        {
            Vector3 homePos = g2v2MapMgr.target_home.transform.position;
            Vector3 lookPos = new Vector3(81, 16, 5);
            yield return Task.Call(PluginMM.camera.MoveAndLook(lookPos, homePos, Vector3.Distance(cameraPos, lookPos)/2));
            yield return 1000;
            if (PluginMM.func_open.IsFuncOpen(307))
            {
                BaseApp.simpleEffect.AddEffect(RenderEffectConst.UI_Spell_Explosion, homePos, 0, 5f, g2v2MapMgr.target_home.transform.forward);
            }
            else
            {
                BaseApp.simpleEffect.AddEffect(RenderEffectConst.UI_Spell_Startup, homePos, 0, 5f, g2v2MapMgr.target_home.transform.forward);
            }
            yield return 1000;
            g2v2MapMgr.target_home.AppearVisibleLogic = false;
            yield return 1000;
        }
        else
        {
            Vector3 homePos = g2v2MapMgr.my_home.transform.position;
            Vector3 lookPos = new Vector3(5, 16, 5);
            yield return Task.Call(PluginMM.camera.MoveAndLook(lookPos, homePos, Vector3.Distance(cameraPos, lookPos)/2));
            yield return 1000;
            if (PluginMM.func_open.IsFuncOpen(307))
            {
                BaseApp.simpleEffect.AddEffect(RenderEffectConst.UI_Spell_Explosion, homePos, 0, 5f, g2v2MapMgr.my_home.transform.forward);
            }
            else
            {
                BaseApp.simpleEffect.AddEffect(RenderEffectConst.UI_Spell_Startup, homePos, 0, 5f, g2v2MapMgr.my_home.transform.forward);
            }
            yield return 1000;
            g2v2MapMgr.my_home.AppearVisibleLogic = false;
            yield return 1000;
        }
        PackCounters.counter counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_FOR_2V2);
        if (counter.now_storeup_count > counter.count)
        {
            if (win)
            {
                model.SendGameFinish(1);
            }
            else
            {
                model.SendGameFinish(2);
            }
        }
        else
        {
            model.rewardList = null;
            ShowResultPanel(win);
        }
    }

    public void StartPK()
	{
		int scene_id = PluginMM.scene.model.scene_id;
		ObjBehaviour me;
        List<SceneAoi> sceneAoiList;

		sceneAoiList = DBUtils.GetSceneAoiListBySceneId(scene_id);

        g2v2MapMgr.InitMapObject(sceneAoiList);
        g2v2MapMgr.initRobot(model.robotList,myRobotNum, targetRobotNum);

        me = PluginMM.mainRole.GetMainRole();
        me.SetCamp(G2v2MyCamp);
		me.PlaySetPos(g2v2MapMgr.myhome_pos.x - 2, g2v2MapMgr.myhome_pos.z - 2);
		if(me.FightPet != null){
	        me.FightPet.PlaySetPos(g2v2MapMgr.myhome_pos.x - 3, g2v2MapMgr.myhome_pos.z - 3);
		}
        PluginMM.fightcount.Start();
		updateScore();
		m_gamestart = false;
		if(m_startTask == null) m_startTask = new Task(true);
		if(!m_startTask.IsRunning) m_startTask.Start(_startPK());
    }

    IEnumerator _startPK()
    {
        PluginMM.mainui.PlayEffect("", 0f);
        yield return 3000;
        ChecAndkPlayGuide();
    }

    public void StartPKTask()
    {
        m_gamestart = true;
        g2v2MapMgr.StartMapTask();
        TimeCountDownPanel.ShowMMSS(null, 600, null, true);
    }

    public void ShowTipPanel()
    {
        ShowPanel<G2v2TipPanel>(ref m_tippanel);
    }

	public override bool CanPlayOffline()
	{
		return true;
	}
	public override bool NeedMonsterPartical()
	{
		return false;
	}

    void ChecAndkPlayGuide()
    {
		if (!task_guide.GuideManager.IsComplete(task_guide.GuideId.g2v2_see_enemy_unit))
		{
			SceneTask.Run(_Guide_SeeEnemyUnit());
		}
		if (!task_guide.GuideManager.IsComplete(task_guide.GuideId.g2v2_see_enemy_tower))
		{
			SceneTask.Run(_Guide_SeeEnemyTower());
		}
		if (!task_guide.GuideManager.IsComplete(task_guide.GuideId.g2v2_init))
		{
			SceneTask.Run(_ShowInitGuide());
		}
		else
		{
			StartPKTask();
		}
    }

    IEnumerator _ShowInitGuide()
    {
        int step = 0;
        
        GameObject events = null;
        GameObject forbidden = null;
        if (m_tippanel == null)
        {
            m_tippanel = new G2v2TipPanel();
        }
        while (true)
        {
            switch (step)
            {
                case 0:
                    m_tippanel.Show();
                    step = 1;
                    break;
                case 1:
                    if (m_tippanel.IsShow == false)
                    {
                        step = 2;
                        break;
                    }
                    yield return null;
                    break;
                case 2:
                    StartPKTask();
                    events = PluginMM.scene.FindGo("eventsystem");
                    forbidden = PluginMM.scene.FindGo("home.blue.001");
                    PluginMM.path_guide.ShowGuide(events.transform, forbidden.transform);
                    step = 3;
                    break;
                case 3:
                    yield return 100;
                    if (HasEnemy((o) => { return true; }))
                    {
                        step = 4;
                    }
                    break;
                case 4:
                    PluginMM.path_guide.HideGuide(false);
                    task_guide.GuideManager.SetComplete(task_guide.GuideId.g2v2_init);
                    yield break;
            }
        }
    }
    IEnumerator _Guide_SeeEnemyUnit()
    {
        int step = 0;
        while (true)
        {
            switch (step)
            {
                case 0:
                    yield return 100;
                    if (!task_guide.GuideManager.IsPlaying && HasEnemy((o)=>{return !IsTower(o);}))
                    {
						step = 1;
                    }
                    break;
                case 1:
					yield return Task.Call(task_guide.GuideHelper.ShowCenterTip(Lang.GetString("g2v2.guide.see_enemy_unit")));
					task_guide.GuideManager.SetComplete(task_guide.GuideId.g2v2_see_enemy_unit);
                    step = 2;
                    break;
                case 2:
                    yield break;
            }
        }
    }
    IEnumerator _Guide_SeeEnemyTower()
    {
        int step = 0;

        while (true)
        {
            switch (step)
            {
                case 0:
                    yield return 100;
                    if (!task_guide.GuideManager.IsPlaying && HasEnemy((o) => { return IsTower(o); }))
                    {
                        step = 1;
                    }
                    break;
				case 1:
					yield return Task.Call(task_guide.GuideHelper.ShowCenterTip(Lang.GetString("g2v2.guide.see_enemy_tower")));
					task_guide.GuideManager.SetComplete(task_guide.GuideId.g2v2_see_enemy_tower);
					step = 2;
					break;
				case 2:
					yield break;
            }
        }
    }
    #region Utils

    static bool IsTower(object obj)
    {
        MonsterAppearData appear = ((ObjBehaviour)obj).Data.appear as MonsterAppearData;
        if (appear == null)
            return false;
        entity.MonsterBase data = appear.monster_base;
        if (data == null)
            return false;
        if (data.monster_sort_id != 9)
            return false;
        return true;
    }
    static bool HasEnemy(Func<ObjBehaviour, bool> check_enemy_handler)
    {
        ObjBehaviour me = PluginMM.mainRole.GetMainRole();
        if (me == null || me.IsDead) return false;
        List<ObjBehaviour> around = PluginMM.obj.FindAttackTargets(me, null, 6);
        if (around == null) return false;
        PluginMM.obj.SortByDistance(around);
        for (int i = 0; i < around.Count; i++)
        {
            ObjBehaviour obj = around[i];
            if (check_enemy_handler(obj))
            {
                return true;
            }
        }
        return false;
    }
	#endregion
}
