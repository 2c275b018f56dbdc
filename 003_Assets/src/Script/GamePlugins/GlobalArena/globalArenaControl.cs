/*
 * Scene behavior for the global arena. It chooses between the sign-up and main panels based on the
 * event time window and whether the player has arena info. It runs a simulated PK on a Task
 * created in EnterScene and stopped in LeaveScene, so StartPK only works between those two calls.
 * The fight result goes back to the model.
 */
using System.Collections.Generic;
using UnityEngine;
using PackGlobalArena;
using PackArena;
using PackTeam;


public class globalArenaControl : SceneBehavior
{
    /////////////////////////////////////////////////////////////////
    //竞技场数据
    public globalArenaModel model;

    //全球竞技场报名界面
    public globalarenasignPanel m_signpanel;

    //全球竞技场主界面
    public globalarenamainPanel m_mainpanel;

    //全球竞技场战报界面
    public globalarenaLogPanel m_logpanel;


    /////////////////////////////////////
    //逻辑层

    private Task m_task;
    /// <summary>
    /// Set by StartPK and cleared by the fight's completion callback. OnPressBack uses it.
    /// </summary>
    private bool _is_pk = false;

    //插件加载
    public override void OnAppInit()
    {
        // Registers this behavior with the scene plugin under key 25, so the scene system calls
        // these overrides.
        PluginMM.scene.RegisterBehavior(25, this);
    }

    //不显示复活
    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    //要求主界面隐藏的功能按钮
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return (MainButtonMode)2098176;
    }

    //阵营对立
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        bool self_is_mainorpet = PluginMM.mainRole.IsMainRoleOrPet(self);
        bool targ_is_mainorpet = PluginMM.mainRole.IsMainRoleOrPet(target);
                
        // The main role and its pet are Friend to each other, as are two other objects. Any pair
        // with one side in each group is Enemy.
        return (self_is_mainorpet == targ_is_mainorpet) ? ObjCampType.Friend : ObjCampType.Enemy;

    }

    public override void EnterScene()
    {
        m_task = new Task(true);
        model.SendGetInfo();
        
    }

    public override void LeaveScene()
    {
        // The task is stopped only when it exists and is still running, then dropped so a later
        // entry creates a new one.
        bool stoppedOrDidntStart = m_task == null || !m_task.IsRunning;
        if (!stoppedOrDidntStart)
        {
            m_task.Stop();
        }
        m_task = null;
        
    }


    //可以使用连击
    public override bool CanAutoplayUseLianji()
    {
        return true;
    }

    public void ShowPanel()
    {
        GameInfo gameInfo = PluginMM.team.model.GetGameInfo(10u);

        if (gameInfo == null)
        {
            // When there is no time info, no panel is shown.
            Log.LogError("Can not find time info which gameid =");
        }
        else
        {
            // Server milliseconds are converted to whole seconds to compare with the time window.
            int now_time = (int) (TimeUtils.GetServerTimeMs() / 1000L);
            // Both bounds count as outside. For example, with start 1000 and end 2000, now = 1000
            // shows sign-up, and now = 1500 with arena info shows the main panel.
            bool flag = now_time <= gameInfo.time_info.start_time || now_time >= gameInfo.time_info.end_time;
            if (flag)
            {
                showsignpanel(true);
            }
            else if (model.my_arenainfo != null)
            {
                showmainpanel();
            }
            else
            {
                showsignpanel(true);
            }
        }
    }


    public void showLogpanel()
    {
        base.ShowPanel<globalarenaLogPanel>(ref m_logpanel, true); 
    }

    public void showsignpanel(bool showflag = true)
    {
        base.ShowPanel<globalarenasignPanel>(ref m_signpanel, showflag);
    }

    public void showmainpanel()
    {
        base.ShowPanel<globalarenamainPanel>(ref m_mainpanel, true);
    }

    public void StartPK(ChArenaDetail target_info)
    {
        _is_pk = true;

        // The main panel is hidden for the duration of the fight.
        base.ShowPanel<globalarenamainPanel>(ref m_mainpanel, false);

        List<Vector3> battle_poses = new List<Vector3>();

        Vector3 main_pos1 = new Vector3(12.9f, 0f, 17f);

        Vector3 target_pos1 = new Vector3(63.8f, 0f, 17f);

        Vector3 main_pos2 = new Vector3(12f, 0f, 16.5f);

        Vector3 target_pos2 = new Vector3(63f, 0f, 16.5f);

        battle_poses.Add(main_pos1);

        battle_poses.Add(main_pos2);

        battle_poses.Add(target_pos1);

        // The list holds the two main-side positions first, then the two target-side positions.
        battle_poses.Add(target_pos2);
        // On completion, the callback clears the PK flag and then reports the win or loss through
        // the model.
        m_task.Start(PluginMM.arena.SimulatePK(target_info, battle_poses, (bool is_win) => { _is_pk = false; model.SendFightOver(is_win); }, true));

    }

    //返回事件回调
    public override bool OnPressBack()
    {
        // Outside a PK, the back press is not handled here.
        if (!_is_pk)
        {
            return false;
        }

        // During a PK, the back press is consumed and routed to OnClickLeave.
        OnClickLeave();
        return true;

    }

    /// <summary>
    /// Performs the same steps as the completion callback in StartPK: clear the flag, then report
    /// the result.
    /// </summary>
    private void OnPKEnd(bool is_win)
    {
        _is_pk = false;
        model.SendFightOver(is_win);
    }



}
