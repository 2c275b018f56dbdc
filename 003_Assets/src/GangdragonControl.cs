/*
 * Runs the gang dragon scene: it registers itself with the scene manager under id 20 at app init,
 * then gates attacking and acting on the gamestart flag and on the model's end time. isOuttime is
 * shared by those gates and compares server time in seconds with model.game_endtime. The scene
 * fixes the camera on entry and clears gamestart on leave. It opens the top and result panels and
 * shows reward panels read from DB.GangDragonList by model.dragon_level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;

public class GangdragonControl : SceneBehavior
{
    public GangdragonModel model;
    public bool gamestart = false;
    private GangDragonTop m_toppanel;
    private GangDragonRes m_respanel;

    public override  void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(20, this);
    }

    public override  ReliveConf GetShowRelive()
    {
        ReliveConf conf = new ReliveConf();

        return conf;
    }

    public override bool CanAutoplayUseLianji() { return true; }

    public override bool IsCanAttack()
    {

        // Checks run in order: not started refuses, before the deadline allows, and past the
        // deadline shows a tip and refuses.
        if (!gamestart)  return false;
        if (!isOuttime())
        {
            return true;
        }
        if (gamestart)
        {
            BaseMM.notice.ShowTip(Lang.GetString("T_GangDragon_1"), false, false);
            return false;
        }
        return true;
    }

    public override bool IsCanBeAttack(ObjBehaviour obj)
    {
        return true;
    }

    public override bool CanAction()
    {
        if (!gamestart) return false;
        if (!isOuttime())
        {
            return true;
        }
        else
            return false;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.gangdragon;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.AutoPlay;
    }



    public override  void EnterScene()
    {
        // Locks the camera to a fixed angle, height and distance for this map.
        PluginMM.camera.LockView.angle_y = 46.3f;
        PluginMM.camera.LockView.angle_x = 19.0f;
        PluginMM.camera.LockView.offset_y = 2.96f;
        PluginMM.camera.LockView.distance = 18.19f;
        VFWatcher.OnHit(this,"EnterScene");
        Log.LogInfo("Load BossAssist map.");

    }
    public override  void LeaveScene()
    {
        // Clearing the flag makes IsCanAttack and CanAction refuse until gamestart is set again.
        gamestart = false;

    }
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Only the zhenyin values are compared, so a target with the same value is a friend and a
        // different value is an enemy.
        ObjCampType result;
        if (self.zhenyin != target.zhenyin)
        {
            result = ObjCampType.Enemy;
        }
        else
        {
            result = ObjCampType.Friend;
        }
        return result;
    }

    public bool isOuttime()
    {
        bool flag = false;

        // An end time of zero means no deadline, so the scene is never out of time.
        if (model.game_endtime == 0)
        {
            flag = false;
        }
        else
        {
            // Milliseconds are divided by 1000 to compare in seconds: 5000500 ms gives 5000, which
            // is past an end time of 4999.
            flag = ((TimeUtils.GetServerTimeMs() / 1000) > model.game_endtime);
        }
        if (flag)
        {
            return true;
        }
        else
            return false;
    }

    public void ShowtopPanel()
    {
        ShowPanel<GangDragonTop>(ref m_toppanel);
    }

    public void ShowResPanel(bool growup)
    {
        // Autoplay is stopped and the scenario ended before the result panel appears.
        PluginMM.autoPlay.StopScenePlay();
        PluginMM.obj.ScenarioEndGame();
        // The panel is created here so growup can be set before ShowPanel takes the reference.
        if (m_respanel==null)
        {
            m_respanel=new GangDragonRes();
        }
        m_respanel.growup = growup;
        ShowPanel<GangDragonRes>(ref m_respanel);
    }
    //副本下级奖励
    public void ShowLevelReward()
    {
        int i;
        GangDragon gangdra;
        // dragon_level indexes the next level's entry directly, so level 2 reads
        // GangDragonList[2]; at Count or above, an empty list with the max-level text is shown.
        i = model.dragon_level;
        if (i >= DB.GangDragonList.Count)
        {
            List<EquipItem> empty = new List<EquipItem>();
            CommonRewardPanel.ShowSimplePanel(Lang.GetString("T_TowerLevelReward"), empty, null, true, Lang.GetString("T_TowerLevelReward_Max"));
            return;
        }

        gangdra = DB.GangDragonList[i];

        List<EquipItem> item = CommonRewardPanel.HashToEquipitem(gangdra.reward);

        
        CommonRewardPanel.ShowSimplePanel(Lang.GetString("T_TowerLevelReward"), item, null, true, Lang.GetString("T_Complete_Cancel",i));
        
    }
    //副本通关
    public void ShowUpReward()
    {
        int index;
        GangDragon gangdra;
        

        index = model.dragon_level;
        // index - 1 selects the level just cleared, so level 3 reads GangDragonList[2].
        gangdra = DB.GangDragonList[index - 1];

        List<EquipItem> item = CommonRewardPanel.HashToEquipitem(gangdra.reward);

        CommonRewardPanel.ShowSimplePanel(Lang.GetString("T_TowerReward"), item, null, true, Lang.GetString("T_Complete_Cancel_2",index));
    }



    public override  bool OnPressBack()
    {
        // With nonzero harm, leaving goes through a yes/no dialog and the finish is sent only on
        // yes; both branches report the back press as handled.
        if (PluginMM.gangdragon.model.harm != 0)
        {
            CommonMessagePanel.ShowYesNo(Lang.GetString("T_Suretoleave_Content"), Lang.GetString("T_Suretoleave_Title"), () =>
                {
                    PluginMM.gangdragon.model.SendFininsh();
                });

            return true;
        }
        else
        {
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        }
        
        return true;
    }

}
