/*
 * Runs the client side of a gang battle scene: it registers itself as the behaviour for the gang
 * battle scene sort and answers the scene's questions about combat, camps, relive and UI mode.
 * EnterGame counts down to the model's start time and then calls StartGame, which sets m_gameStart
 * and counts down to the end time. That flag gates attacking, relive and the mid-battle warning,
 * and it is cleared again by EnterGame, ShowRes and LeaveScene. Separately, events from the model
 * and the red-flag system recompute one red-dot flag from registration and matchup state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JLSGUbWRWlHBPFk832;
using mygui2;

public class GangBattleNewControl : SceneBehavior
{
    /// <summary>
    /// OnAppInit subscribes to this model's events, so it must be assigned before that call.
    /// </summary>
    public GangBattleNewModel model;
    private GangFinalRewardPanel m_respanel;
    private GangFinalScorePanel m_scorepanel;
    private GangFinalRankPanel m_rankpanel;
    private GangBattleNewRewardPanel _new_reward_panel;
    private GangBattleNewVSPanel _new_vs_panel;
    private GangBattleNewLogPanel _new_vs_log_panel;

    /// <summary>
    /// Set true only by StartGame when battle time remains; every combat, relive and warning check
    /// reads it.
    /// </summary>
    private bool m_gameStart = false;
    /// <summary>
    /// Set by EnterScene and cleared by LeaveScene.
    /// </summary>
    private bool m_entersceneOk = false;

    /// <summary>
    /// Keeps ScenarioOnGameEvent from showing the warning twice and tells Update when to check
    /// whether to hide it.
    /// </summary>
    private bool m_showWarningFlag = false;   //中间出去警告框

    /// <summary>
    /// Each of the three subscriptions ends in AddDelGangBattleRedFlag, so the red dot is
    /// recomputed when battle info, the VS list or the global red flags change.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior((int)entity.SceneDefs.SCENE_SORT_ID_GANG_BATTLE, this);
        model.OnBattleInfoUpdate += new Action(RedFlagUpdate);
        model.OnBattleGameVSListUpdate += new Action(RedFlagUpdate);
        PluginMM.redflag.model.RedFlagUpdateEvent += new Action(RedFlagUpdate);
    }

    private void RedFlagUpdate()
    {
        AddDelGangBattleRedFlag();
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    /// <summary>
    /// Polls only while the battle runs and the warning is up, and hides it when the role loses
    /// buffer 40000011 or comes within 34 units of the point.
    /// </summary>
    public override void Update()
    {
        bool xxx;
        xxx = (m_gameStart == false);
        if (xxx == true)
        {
            return;
        }
        xxx = (m_showWarningFlag == false);
        if (xxx == true)
        {
            return;
        }

        ObjBehaviour role = PluginMM.mainRole.GetMainRole();
        xxx = role.HasBuffer(40000011);
        if (xxx == false)
        {
            Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664606));
            m_showWarningFlag = false;
            PluginMM.mainui.showWarningPanel(false);
            return;
        }

        // Distance2D compares planar positions only; a role at (72.2, 100) is 27.2 away and hides
        // the warning, while one at (72.2, 110) is 37.2 away and keeps it.
        float dis = VectorUtils.Distance2D(role.Data.Pos2, new Vector2(72.2f, 72.8f));
        if (dis >= 34)
        {
            return;
        }

        Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664634));
        m_showWarningFlag = false;
        PluginMM.mainui.showWarningPanel(false);
    }

    /// <summary>
    /// Shows the warning only for one event type, during a running battle, while the role holds
    /// buffer 40000011 and no warning is already shown; Update clears it later.
    /// </summary>
    public override void ScenarioOnGameEvent(string type)
    {
        bool xxx;
        xxx = type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664654);
        if (xxx == false)
        {
            return;
        }
        xxx = (m_gameStart == false);
        if (xxx == true)
        {
            return;
        }
        xxx = PluginMM.mainRole.GetMainRole().HasBuffer(40000011);
        if (xxx == false)
        {
            return;
        }
        xxx = m_showWarningFlag;
        if (xxx == true)
        {
            return;
        }

        Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664688));
        PluginMM.mainui.showWarningPanel(true);
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664716)), false, false);
        m_showWarningFlag = true;
    }

    /// <summary>
    /// Returns null before the battle starts and a default ReliveConf after that.
    /// </summary>
    public override ReliveConf GetShowRelive()
    {
        ReliveConf reliveConf;
        bool xxx;
        xxx = (m_gameStart == false);
        if (xxx == true)
        {
            return null;
        }
        reliveConf = new ReliveConf();
        return reliveConf;
    }

    /// <summary>
    /// Combat stays disabled until StartGame has run.
    /// </summary>
    public override bool IsCanAttack()
    {
        bool xxx;
        xxx = (m_gameStart == false);
        if (xxx == true)
        {
            return false;
        }
        xxx = true;
        return xxx;
    }

    /// <summary>
    /// Gives the same answer for every obj, based only on m_gameStart.
    /// </summary>
    public override bool IsCanBeAttack(ObjBehaviour obj)
    {
        bool xxx;
        xxx = (m_gameStart == false);
        if (xxx == true)
        {
            return false;
        }
        xxx = true;
        return xxx;
    }

    public override bool CanAction()
    {
        return true;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.gangbattleFinal;
    }

    /// <summary>
    /// When gang_battle_final is closed, only the Leave button shows; when it is open, the second
    /// background and the clock show as well.
    /// </summary>
    public override MainButtonMode GetMainButtonMode()
    {
        MainButtonMode buttonMode;
        bool xxx;
        xxx = PluginMM.func_open.IsFuncOpen((int)FuncOpen.gang_battle_final);
        if (xxx == false)
        {
            buttonMode = MainButtonMode.Leave;
        }
        else
        {
            buttonMode = MainButtonMode.MainSecondBg | MainButtonMode.MainClock | MainButtonMode.Leave;
        }
        return buttonMode;
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230676));
        m_showWarningFlag = false;
        m_entersceneOk = true;
        Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664758));
    }

    /// <summary>
    /// base.LeaveScene runs only from the yes callback, but the flags below are cleared at once
    /// whatever the answer.
    /// </summary>
    public override void LeaveScene()
    {
        CommonMessagePanel.ShowYesNo(
                      "",
                      Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664820)),
                      delegateA,
                      null,
                      "", 0
                  );
        m_entersceneOk = false;
        m_gameStart = false;
    }

    /// <summary>
    /// Camp depends only on zhenyin: equal values give Friend, anything else gives Enemy, with no
    /// neutral case.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType camp;
        bool xxx;
        xxx = self.zhenyin == target.zhenyin;
        if (xxx == true)
        {
            camp = ObjCampType.Friend;
        }
        else
        {
            camp = ObjCampType.Enemy;
        }
        return camp;
    }

    public bool isGameStart()
    {
        return m_gameStart;
    }

    public void ShowRandScenePanel()
    {
        GangBattleRandScene p = GetRandSceneInfo();
        if (p == null)
        {
            return;
        }
        CommonHelpPanel.ShowHelp(p.title, p.intro, TextAnchor.UpperLeft);
    }

    /// <summary>
    /// Returns null when rank_scene_id is 0, and also when no table row matches, which is logged.
    /// </summary>
    public GangBattleRandScene GetRandSceneInfo()
    {
        GangBattleRandScene p;
        int sceneid;
        bool xxx;
        xxx = (model.rank_scene_id == 0);
        if (xxx == false)
        {
            sceneid = model.rank_scene_id;
            p = DB.GangBattleRandSceneList.Find(delegate(GangBattleRandScene x) { return x.scene_id == sceneid; });
            xxx = (p == null);
            if (xxx == true)
            {
                Log.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664864), sceneid);
                return null;
            }
            return p;
        }
        return null;
    }

    public void EnterGame()
    {
        long begintime;
        bool xxx;
        Action endaction;
        // start_time is in seconds, so server milliseconds are divided by 1000; with start_time
        // 1000 and server time 940500 ms, the countdown is 60 seconds.
        begintime = model.start_time - TimeUtils.GetServerTimeMs() / 1000;
        m_gameStart = false;
        // If the start time has already passed, the game starts at once and no countdown is shown.
        xxx = begintime <= 0;
        if (xxx == true)
        {
            StartGame();
            return;
        }
        endaction = new Action(StartGame);
        TimeCountDownPanel.ShowMMSS(
            Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664948)), 
            (int)begintime,
            endaction, true);
    }

    /// <summary>
    /// Requests rank info first; if the end time has already passed, it leaves through the current
    /// behaviour instead of starting.
    /// </summary>
    public void StartGame()
    {
        long endtime;
        bool xxx;
        PluginMM.gangbattlenew.model.SendGetBattleRankInfo();
        endtime = model.end_time - TimeUtils.GetServerTimeMs() / 1000;
        xxx = endtime > 0;
        if (xxx)
        {
            m_gameStart = true;
            ShowPanel<GangFinalScorePanel>(ref m_scorepanel);
            // This second countdown shows the remaining battle time, with no title and no end
            // callback.
            TimeCountDownPanel.ShowMMSS(null, (int)endtime, null, true);
            Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(664998));
        }
        else
        {
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        }
    }

    /// <summary>
    /// Ends the battle locally and hides the relive panel before the reward panel appears.
    /// </summary>
    public void ShowRes()
    {
        m_gameStart = false;
        PluginMM.relive.HideRelivePanel();
        ShowPanel<GangFinalRewardPanel>(ref m_respanel);
    }

    public void ShowRankpanel()
    {
        ShowPanel<GangFinalRankPanel>(ref m_rankpanel);
    }

    /// <summary>
    /// The panel is created once and reused, and the tab name is reset on every call, so a null
    /// tab_name is passed through as null.
    /// </summary>
    public void ShowBattleNewVSPanel(string tab_name = null)
    {
        if (_new_vs_panel == null)
        {
            _new_vs_panel = new GangBattleNewVSPanel();
        }

        _new_vs_panel.sel_tab_name = tab_name;
        _new_vs_panel.Show();
    }

    public void ShowBattleNewLogPanel()
    {
        ShowPanel<GangBattleNewLogPanel>(ref _new_vs_log_panel);
    }

    public void ShowBattleNewRewardPanel(string tab_name = null)
    {
        if (_new_reward_panel == null)
        {
            _new_reward_panel = new GangBattleNewRewardPanel();
        }

        _new_reward_panel.sel_tab_name = tab_name;
        _new_reward_panel.Show();
    }

    /// <summary>
    /// The red dot shows if either check is true; -14 and -19 are its offsets.
    /// </summary>
    public void AddDelGangBattleRedFlag()
    {
        bool isshow;
        bool xxx;
        if (IsHasBaomingRedFlag() == true)
        {
            isshow = true;
        }
        else
        {
            isshow = IsHasVSInfoRedFlag();
        }

        xxx = (isshow == false);
        if (xxx == false)
        {
            UILogic.AddFlag(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(665022), FlagType.RedDot, null, false, -14f, -19f);
            return;
        }
        else
        {
            UILogic.RemoveFlag(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(665022));
        }
    }

    /// <summary>
    /// Returns false if the function is closed or before fun_open_time. If battle data has not
    /// loaded, it uses the server red flag. Otherwise it is true only when the gang has not
    /// registered, registration is open and baoming_num is below need_num; for example 7 of 10
    /// gives true.
    /// </summary>
    public bool IsHasBaomingRedFlag()
    {
        bool isShowed;
        bool isBaoming;
        bool xxx;
        bool isInBaoming;
        bool isOpen;
        isOpen = PluginMM.func_open.IsFuncOpen((int)FuncOpen.gang_battle_new);
        xxx = (isOpen == false);
        if (xxx == true)
        {
            return false;
        }

        PackGangBattleNew.gang_battle_info info = model.battle_info;
        PackGangBattleNew.B2C_NEW_GANG_BATTLE_CONFIG config = model.battle_config;
        xxx = (info != null && config != null);
        if (xxx == false)
        {
            isShowed = PluginMM.redflag.model.redflags_dic.ContainsKey((int)entity.RedFlagDefs.RED_FLAG_ID_GANG_BATTLE_BAOMING);
            return isShowed;
        }

        xxx = (config.fun_open_time > TimeUtils.GetServerTimeSec());
        if (xxx == true)
        {
            return false;
        }

        xxx = (info.is_baoming == true);
        if (xxx == true)
        {
            isBaoming = true;
        }
        else
        {
            isInBaoming = model.IsInBaoming();
            if (isInBaoming == false)
            {
                isBaoming = true;
            }
            else
            {
                isBaoming = info.baoming_num >= info.need_num;
            }
        }
        return isBaoming == false;
    }

    public bool IsHasVSInfoRedFlag()
    {
        bool isShowed;
        PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_PK list;
        List<PackGangBattleNew.gang_battle_vs> vs_list;
        bool isOpen;
        PackGangBattleNew.gang_battle_info info;
        string lasttime;
        bool xxx, ret;
        isOpen = PluginMM.func_open.IsFuncOpen((int)FuncOpen.gang_battle_new);
        if (isOpen == false)
        {
            return false;
        }

        // Holds a timestamp in seconds; Convert.ToInt64 throws if the stored text is not numeric.
        lasttime = MyPlayerPrefs.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(665076), "");
        xxx = (string.IsNullOrEmpty(lasttime));
        if (xxx == true)
        {
            ret = false;
        }
        else
        {
            // Suppresses the VS red dot for 172800 seconds, which is two days, after the stored
            // time.
            ret = Convert.ToInt64(lasttime) + 60 * 60 * 24 * 2 > TimeUtils.GetServerTimeSec();
        }
        if (ret == true)
        {
            return false;
        }

        info = model.battle_info;
        list = PluginMM.gangbattlenew.model.battle_pk_vslist_info;
        xxx = (list != null && info != null);
        // Without loaded data, it uses whether the server has raised the VS list flag.
        if (xxx == false)
        {
            isShowed = PluginMM.redflag.model.redflags_dic.ContainsKey((int)entity.RedFlagDefs.RED_FLAG_ID_GANG_BATTLE_VS_LIST);
            return isShowed;
        }

        vs_list = list.vs_list;
        xxx = (vs_list == null || vs_list.Count <= 0);
        if (xxx == true)
        {
            return false;
        }

        // A non-empty VS list raises the flag only while the model reports it is waiting to fight.
        xxx = model.IsInWaitFighting();
        if (xxx == false)
        {
            return false;
        }
        return true;
    }

    #region 回调
    /// <summary>
    /// Yes callback of the leave dialog, where the base class carries out the actual leave.
    /// </summary>
    void delegateA()
    {
        base.LeaveScene();
    }
    #endregion
}
