/*
 * Runs the client side of one event-play scene: it registers itself as the scene behaviour for
 * event play, and on entry reads the current sub-play entry to pick one of four setups by sort_id,
 * then starts a countdown and a timeout coroutine. Object deaths reported through PluginMM.obj
 * decide failure, while a finish message from the model leads to the success flow and reward
 * panel. Every ending path tells eventMapMgr to end the game, stops the timeout task and leaves
 * the behaviour. EnterScene must run before the success or fail flows, since they use the
 * countdown panel, enter_time and timetask it sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using scenario;

/// <summary>
/// 活动场景控制
/// </summary>
public class EventSceneControl : SceneBehavior
{
    /// <summary>
    /// 活动时间
    /// </summary>
    public int FIGHT_TIME;

    /// <summary>
    /// Raises OnRecvFinishInfo, which OnAppInit hooks to the success flow.
    /// </summary>
    public EventSceneModel model;

	/// <summary>
	/// Server time in seconds taken on entry; the success panel's elapsed time is measured from it.
	/// </summary>
	private int enter_time;

    public int myCamp;      //我方阵营id
    public int enemyCamp;   //敌方阵营

    /// <summary>
    /// Copied from the sub-play entry in EnterScene; GetCamp reads it, so it is stale until entry.
    /// </summary>
    public int sort_id;     //副玩法sort_id

    /// <summary>
    /// Runs ShowTimeoutPanel for the whole stay; it is stopped on leave and on the fail or pass
    /// paths so the timeout cannot fire afterwards.
    /// </summary>
    private Task timetask;

    private TimeCountDownPanel _count_down_panel;

    public EventSceneMapManger eventMapMgr = new EventSceneMapManger();

    /// <summary>
    /// 生命
    /// <summary>
    public override void OnAppInit()
    {
        // Also wires the model's finish notice to ShowSuccPanel.
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_EVENT_WANFA, this);
        model.OnRecvFinishInfo += HandleOnRecvFinishInfo;
    }

    void HandleOnRecvFinishInfo()
    {
        ShowSuccPanel();
    }

    //显示复活界面
    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    //获取实体间阵营
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // do/while(false) lets each decided case break straight to the return.
        var camp = ObjCampType.Friend;
        do
        {
            // In sort_id 3 and 4 a monster counts the DIPAN object and the player as friends,
            // whatever their zhenyin.
            if (sort_id == 3 || sort_id == 4)
            {
                if (self.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
                {
                    if (target.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_DIPAN || target.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER)
                    {
                        //友方
                        camp = ObjCampType.Friend;
                        break;
                    }
                }
            }

            // Otherwise camp is decided only by matching zhenyin: equal values give Friend, any
            // difference gives Enemy.
            bool same_camp = self.zhenyin == target.zhenyin;

            if (same_camp)
            {
                //友方
                camp = ObjCampType.Friend;
                break;
            }
            //敌方
            camp = ObjCampType.Enemy;
        } while (false);
        return camp;
    }

    /// <summary>
    /// 获取主界面操作模式
    /// </summary>
    public override MainUIMode GetMainUIMode()
    {
        var subid = PluginMM.eventwanfa.model.cur_sub_wanfa;
        var data = DB.EventWanfaSubList.Find(x => x.id == subid);
        // Only sort_id 2 uses the xunlongpre layout; every other sub-play gets Zombie.
        if (data.sort_id != 2)
        {
            return MainUIMode.Zombie;
        }
        return MainUIMode.xunlongpre;
    }

    /// <summary>
    /// 主按钮模式
    /// </summary>
    /// <returns></returns>
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Skill | MainButtonMode.BasicAtk | MainButtonMode.Release;
    }

    /// <summary>
    /// 是否显示击杀数量
    /// </summary>
    /// <returns></returns>
    public override bool ShowFightCount()
    {
        return true;
    }

    /// <summary>
    /// 进入场景
    /// <summary>
    public override void EnterScene()
    {
        // Subscribed here and removed in LeaveScene, so deaths only count while in the scene.
        PluginMM.obj.ObjDataDeadEvent += OnObjDead;
        TollgateHarmPanel.StartCalHarm();
        PluginMM.fightcount.Start();
        var wanfa_id = PluginMM.eventwanfa.model.cur_wanfa_id;
        var data = DB.EventWanfaBaseList.Find(x => x.id == wanfa_id);
        var subid = PluginMM.eventwanfa.model.cur_sub_wanfa;
        var subdata = DB.EventWanfaSubList.Find(x => x.id == subid);
        // Drives both the setup chosen below and later camp checks.
        sort_id = subdata.sort_id;
        enter_time = TimeUtils.GetServerTimeSec();
        // Shows an MM:SS countdown of FIGHT_TIME; _ShowSuccPanel hides it.
        _count_down_panel = TimeCountDownPanel.ShowMMSS("", FIGHT_TIME, null, true);
        // A sort_id outside 1 to 4 loads no map objects, but the timer still starts.
        if (sort_id == 1)
        {
            InitTollgateScene();
        }
        else if (sort_id == 2)
        {
            InitBossScene();
        }
        else if (sort_id == 3)
        {
            InitShouhuScene();
        }
        else if (sort_id == 4)
        {
            InitHuSongScene();
        }
        timetask = new Task(true);
        // Passes the entry time, so the coroutine waits until FIGHT_TIME seconds have passed; e.g.
        // entry at 1000 with FIGHT_TIME 300 polls until server time reaches 1301.
        timetask.Start(ShowTimeoutPanel(TimeUtils.GetServerTimeSec()));
	}

    // 进入护送场景
    void InitHuSongScene()
    {
        // Old AOI objects are cleared before the scene's AOI list is loaded and the map task
        // started.
        eventMapMgr.ClearAoi();
        var mainRole = PluginMM.mainRole.GetMainRole();
        mainRole.SetCamp(myCamp);
        var scene_id = PluginMM.scene.model.scene_id;
        List<entity.SceneAoi> aoidata = DBUtils.GetSceneAoiListBySceneId(scene_id);
        eventMapMgr.InitMapObject(aoidata);
        // Unlike the other setups, this one starts the HuSong map task.
        eventMapMgr.StartHuSongMapTask();
    }

    // 进入守护场景
    void InitShouhuScene()
    {
        eventMapMgr.ClearAoi();
        var mainRole = PluginMM.mainRole.GetMainRole();
        mainRole.SetCamp(myCamp);
        var scene_id = PluginMM.scene.model.scene_id;
        List<entity.SceneAoi> aoidata = DBUtils.GetSceneAoiListBySceneId(scene_id);
        eventMapMgr.InitMapObject(aoidata);
        eventMapMgr.StartMapTask();
    }

    // 进入Boss战
    void InitBossScene()
    {
        eventMapMgr.ClearAoi();
        // Boss and tollgate setups also add a local boss item to the small map.
        PluginMM.small_map.AddLocalBossItem();
        var mainRole = PluginMM.mainRole.GetMainRole();
        mainRole.SetCamp(myCamp);
        var scene_id = PluginMM.scene.model.scene_id;
        List<entity.SceneAoi> aoidata = DBUtils.GetSceneAoiListBySceneId(scene_id);
        eventMapMgr.InitMapObject(aoidata);
        eventMapMgr.StartMapTask();
    }

    // 进入越障碍
    void InitTollgateScene()
    {
        eventMapMgr.ClearAoi();
        PluginMM.small_map.AddLocalBossItem();
        var mainRole = PluginMM.mainRole.GetMainRole();
        mainRole.SetCamp(myCamp);
        var scene_id = PluginMM.scene.model.scene_id;
        List<entity.SceneAoi> aoidata = DBUtils.GetSceneAoiListBySceneId(scene_id);
        eventMapMgr.InitMapObject(aoidata);
        eventMapMgr.StartMapTask();
    }

    /// <summary>
    /// 离开场景
    /// <summary>
    public override void LeaveScene()
    {
        PluginMM.obj.ObjDataDeadEvent -= OnObjDead;
        PluginMM.fightcount.End();
        // Ends the map manager's game even if an end path already did, then stops the timeout.
        eventMapMgr.EndGame();
        if (timetask != null)
        {
            timetask.Stop();
        }
        base.LeaveScene();
    }

    void OnObjDead(ObjBehaviour obj)
    {
        do
        {
            //主角  活动失败
            if (obj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER)
            {
            	ShowFailPanel(false);
            	break;
            }

            // Apart from the player, only XUEDI and monster deaths matter.
            bool effective = obj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_XUEDI || obj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
            if (!effective)
            {
                break;
            }
            //活动有效怪物
            var subid = PluginMM.eventwanfa.model.cur_sub_wanfa;
            var subdata = DB.EventWanfaSubList.Find(x => x.id == subid);
            // In sort_id 4 the map manager tracks the death; status 2 means failure. The break
            // also skips the XUEDI rule below.
            if (subdata.sort_id == 4)
            {
                eventMapMgr.HuSongObjDead(obj);
                var status = eventMapMgr.GetHusongStatus();
                if (status == 2)
                {
                    ShowFailPanel(false);
                }
                break;
            }
            // Losing a XUEDI fails sort_id 1 to 3.
            if (obj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_XUEDI)
            {
                ShowFailPanel(false);
                break;
            }
            if (subdata.sort_id == 3)
            {
                // In sort_id 3 a dead monster is dropped from tracing.
                eventMapMgr.StopTraceMonster(obj);
            }
        } while (false);
    }

    public void ShowSuccPanel()
    {
        // Hides the UI with a film view while the success effect plays.
        var _tempFilmView2 = new scenario.FilmViewPanel( scenario.FilmViewType.HideUI, 5000);
        _tempFilmView2.Show();
        
        SceneTask.Run(_ShowSuccPanel());
    }

    private IEnumerator _ShowSuccPanel()
    {
        // Registers a leave hook so leaving mid-effect still restores normal time scale.
        Task.SetLeave(() => TimeUtils.ResumeTimeScale());
        TimeUtils.SetTimeScale(0.5f);
        SimpleEffect time_finish_effect = PluginMM.mainui.PlayEffect("640424", 0f);
        yield return 1500;

        TimeUtils.ResumeTimeScale();
        time_finish_effect.StopNow();
        Log.LogInfo("Show Succ!");
        _count_down_panel.Hide();

        var subdata = DB.EventWanfaSubList.Find(x => x.id == PluginMM.eventwanfa.model.cur_sub_wanfa);
        int scene_id = subdata.scene_id;
        // Elapsed server seconds since entry, passed as rounds; e.g. entry 1000, success at 1240
        // gives 240.
        int rounds = TimeUtils.GetServerTimeSec() - enter_time;
        var equips = new List<entity.EquipItem>();
        for (int i = 0; i < subdata.rewards.Count; i++)
        {
            var equip_item = new entity.EquipItem();
            // Each reward is an ArrayList of [id, count] parsed through strings; e.g. [1001, 5]
            // gives equip_id 1001 with stack_num 5.
            var list = (ArrayList)subdata.rewards[i];
            equip_item.equip_id = int.Parse(list[0].ToString());
            equip_item.stack_num = int.Parse(list[1].ToString());
            equips.Add(equip_item);
        }

        // Leaving waits for the panel's callback rather than happening here.
        EventScenePassOKPanel.Show(scene_id, rounds, equips, new Action(EventScenePassOkCallBack));
    }

    
    public void ShowFailPanel(bool is_time_out)
    {
    	if (is_time_out)
    	{
    		// With starttime 0 the wait ends once server seconds exceed FIGHT_TIME, so the timeout
    		// effect plays at once for ordinary server times.
    		SceneTask.Run(ShowTimeoutPanel(0));
    	}
    	else
    	{
            SceneTask.Run(ShowEndPanel());
    	}
    }

    /// <summary>
    /// 超时界面
    /// </summary>
    private IEnumerator ShowTimeoutPanel(int starttime)
    {
        Task.SetLeave(() => TimeUtils.ResumeTimeScale());
        // Polls every 500 rather than waiting once, and the loop runs only while timetask is not
        // stopped.
        while (TimeUtils.GetServerTimeSec() <= starttime + FIGHT_TIME)
        {
            yield return 500;
        }

        // Halves time scale and ends the map game before the effect, then restores scale and
        // leaves.
        TimeUtils.SetTimeScale(0.5f);
        eventMapMgr.EndGame();
        SimpleEffect time_finish_effect = PluginMM.mainui.PlayEffect("659016", 0f);
        yield return 1500;

        TimeUtils.ResumeTimeScale();
        time_finish_effect.StopNow();
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    private IEnumerator ShowEndPanel()
    {
        Task.SetLeave(() => TimeUtils.ResumeTimeScale());
        eventMapMgr.EndGame();
        // Stops the timeout task so it cannot run its own ending after this failure.
        if (timetask != null)
        {
            timetask.Stop();
        }
        SimpleEffect time_finish_effect = PluginMM.mainui.PlayEffect("640444", 0f);
        yield return 1500;

        TimeUtils.ResumeTimeScale();
        time_finish_effect.StopNow();
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    void EventScenePassOkCallBack()
    {
        // Runs when the pass panel's button is used; ends the map game and stops the timer before
        // leaving.
        eventMapMgr.EndGame();
        if (timetask != null)
        {
            timetask.Stop();
        }
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    /// <summary>
    /// 是否可以攻击
    /// </summary>
    public override bool IsCanAttack()
    {
    	return true;
    }

    public override bool IsCanBeAttack(ObjBehaviour obj)
    {
        return true;
    }

    public override bool CanAction()
    {
        return true;
    }

    public override void OnClickLeave()
    {
        // Passes null to ShowLeaveBehaviour for both arguments.
        PluginMM.scene.ShowLeaveBehaviour(null, null);
    }

    public void EndGame()
    {
        // Reports the sub-play id and current server time to the model before leaving.
        model.SendC2M_EVENT_WANFA_SUB_FINISH(PluginMM.eventwanfa.model.cur_sub_wanfa, TimeUtils.GetServerTimeSec());
        PluginMM.scene.LeaveCurrentBehaviour();
    }
}
