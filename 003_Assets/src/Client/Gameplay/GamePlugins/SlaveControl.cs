/*
 * Runs the slave scene. It registers itself for that scene type at app start, opens its main panel
 * on entry and decides camps and UI modes while the scene is active. Each panel field is passed by
 * ref to ShowPanel to be shown or hidden. EnterScene creates the m_task that StartPK runs a
 * simulated arena fight in, and LeaveScene stops and clears it. The _is_pk flag is set from the
 * fight's start until its result callback, and the back button depends on it.
 */
using UnityEngine;
using System.Collections.Generic;


public class SlaveControl : SceneBehavior
{

    public  SlaveModel  model;

    //---------------------------------------------------------------
    private SlavePanel m_mainpanel = null;
    private SlaveGetPanel   m_getSlavePanel = null;
    private SlaveHelpPanel  m_helpPanel = null;
    private SlaveRecordPanel    m_recordpanel = null;
    private SlaveAgainstPanel   m_againstpanel = null;
    private Task m_task;

    //---------------------------------------------------------------
    public override void OnAppInit()
    {
        // Ties this behavior to the slave scene sort id, so the scene system uses it for that
        // scene.
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SLAVE, this);

    }

    // don't show the relive
    public override ReliveConf GetShowRelive()
    {
        // Returning null means no relive config is shown in this scene.
        return null;
    }

    public override bool CanAutoplayUseLianji() { return true; }
    public override MainUIMode  GetMainUIMode() { return MainUIMode.FightScene; }
    public override MainButtonMode  GetMainButtonMode()
    {
        return  MainButtonMode.Task |
                MainButtonMode.WorldMap |
                MainButtonMode.Bag |
                MainButtonMode.Guild;
    }

    // scene entering
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, I2.Loc.ScriptLocalization.Slave_Hits);
        //做一个任务的防崩溃处理，保证在进入场景之前有一个新任务对象
        m_task = new Task(true);
        ShowMainPanel();
    }

    // scene leaving
    public override void LeaveScene()
    {
        // Stops only a task that is still running; m_task is then null until the next EnterScene.
        if (null != m_task && m_task.IsRunning)
        {
            m_task.Stop();
        }
        m_task = null;
        base.LeaveScene();
    }

    // return the camp of that object
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // check the target wheter the main role
        if (PluginMM.mainRole.IsMainRoleOrPet(self) == PluginMM.mainRole.IsMainRoleOrPet(target))
        {
            // Both sides count as friends when both or neither are the main role or its pet, e.g.
            // the main role and its pet; the main role against any other object gives Enemy.
            return ObjCampType.Friend; 
        }
        // otherwise the camp is enemy
        return ObjCampType.Enemy;
    }

    //-------------------------------------------------------
    //show the slave main panel
    public void ShowMainPanel()
    {
        // Passed by ref so ShowPanel can assign the field itself.
        ShowPanel(ref m_mainpanel, true);
    }
    public bool IsMainPanelShow()
    {
        return null != m_mainpanel && m_mainpanel.IsShow;
    }

    //-------------------------------------------------------
    //show the get slave panel
    public void ShowGetSlavePanel()
    {
        ShowPanel(ref m_getSlavePanel,true);
    }

    //hide the get slave panel
    public void HideGetSlavePanel()
    {
        ShowPanel(ref m_getSlavePanel,false);
    }
    //-------------------------------------------------------
    public void ShowGetHelpView()
    {
        ShowPanel(ref m_helpPanel, true);
    }
    public void HideGetHelpView()
    {
        ShowPanel(ref m_helpPanel, false);
    }
    //-------------------------------------------------------
    public void ShowRecordView()
    {
        ShowPanel(ref m_recordpanel,true);
    }
    //-------------------------------------------------------
    public void ShowAgainstView(bool show = true)
    {
        ShowPanel(ref m_againstpanel, show);
    }
    /// <summary>
    /// Checks Visible, while IsMainPanelShow checks IsShow; a missing panel gives false in both.
    /// </summary>
    public bool isInSlaveview()
    {
        if (m_mainpanel == null)
            return false;

        if (!m_mainpanel.Visible)
            return false;

        return true;
    }

    //---------------------------------------- 开始挑战 ----------------------------------------
    private bool _is_pk = false;
    public void StartPK(
        PackArena.ChArenaDetail target_info, 
        int pktype, 
        long target_cid, 
        long opponent_cid, 
        bool is_use_gold)
    {
        _is_pk = true;
        // The main panel is hidden for the whole fight.
        ShowPanel(ref m_mainpanel, false);

        // Order matters: own main role, own pet, then target main role and pet, with the two teams
        // near x 10 and x 55.
        var my_team = new List<Vector3>();
        Vector3 my_mail_pos = new Vector3(10.5f, 0, 18f);
        Vector3 my_pet_pos = new Vector3(9.5f, 0, 16.5f);
        Vector3 target_mail_pos = new Vector3(54f, 0, 18f);
        Vector3 target_pet_pos = new Vector3(56f, 0, 16.5f);
        my_team.Add(my_mail_pos);
        my_team.Add(my_pet_pos);
        my_team.Add(target_mail_pos);
        my_team.Add(target_pet_pos);

        // When the fight ends, the callback clears _is_pk and sends the result with the arguments
        // StartPK got.
        m_task.Start(PluginMM.arena.SimulatePK(
            target_info, 
            my_team, 
            (is_win) =>
            {
                _is_pk = false;
                PluginMM.slave.model.SendFinishFight(pktype, target_cid, opponent_cid, is_use_gold, is_win);
            },
            true));
    }

    //---------------------------------------- 返回 ----------------------------------------
    public override bool OnPressBack()
    {
        // During a fight, back leaves the scene and returns true to mark the press handled;
        // otherwise false leaves it to the default handling.
        if(_is_pk){
            OnClickLeave();
            return true;
        }
        return false;
    }
}
