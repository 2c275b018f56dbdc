/*
 * Drives the Junbei war scene: at app init it registers itself for the Junbei scene sort id and
 * subscribes to the scene model's events. EnterScene shows the score panel and the countdown,
 * hides several shared UI roots and sets the locked camera, while LeaveScene drops panel
 * references and clears the model. Model events then drive the UI: base-info updates step three
 * crystal progress indicators and play an effect on every third count, and top-5 score updates
 * rebuild the top-3 id list that HasTmpTitle reads when titles are refreshed.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections.Generic;
using PackJunBeiWar;

//军备之战场景逻辑
partial class JunbeiControl : SceneBehavior
{
    public JunbeiModel model;
    JunbeiScorePanel _score_panel;  //顶部排名面板
    JunbeiEnterPanel _enter_panel;  //进入面板，已弃用
    JunbeiZhenyinTimePanel _count_panel;
    JunbeiResultPanel _result_panel;
    JunbeiHelpPanel _help_panel;

    /// <summary>
    /// Set on the first or second count of a three-step cycle, so the full-crystal effect plays
    /// once per cycle and not on a zero count.
    /// </summary>
    bool bNeedChange = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_JUNBEI, this);
        model.EventJunbeiArrived += HandleEventJunbeiArrived;
        PluginMM.scene.model.RecvEnterSceneEvent += HandleRecvEnterSceneEvent;
        model.EventJWarEndRank += HandleEventWarEnd;
        model.EventJWarBaseInfoUpdate += HandleEventWarBaseInfoUpdate;
        model.EventJTop5ScoreUpdate += HandleEventScorelistUpdate;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventWarBaseInfoUpdate()
    {
        int num = model._war_base_info.middle_junbei_count;
        Debug.Log("中间斩杀次数   " + num);

        // Trace: counts 4, 5, 6 light one, then two, then all three indicators; at 6 the flag is
        // cleared and the effect runs. A count of 0, or a jump to 3 with no 1 or 2 seen first,
        // leaves the flag false and shows nothing.
        if (num % 3 == 1)
        {
            bNeedChange = true;
            mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress0"), true);
            mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress1"), false);
            mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress2"), false);
        }
        else if (num % 3 == 2)
        {
            bNeedChange = true;
            mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress0"), true);
            mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress1"), true);
            mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress2"), false);
        }

        if (num % 3 != 0 || !bNeedChange)
            return;

        bNeedChange = false;
        mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress0"), true);
        mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress1"), true);
        mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress2"), true);

         // Runs as a scene task so the handler returns at once while the effect and reset play
         // out.
         SceneTask.Run(_play());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator _play()
    {
        GameObject parent = GameObject.Find("UIRoot/@Left_Panel");
        BaseApp.simpleEffect.AddEffect("Other/Junbei_Crystal_Fx", Vector3.zero, 0f, 0f, null, parent.transform, null, false, false);

        // After yielding 3000 to the scene task runner, all three indicators are switched off for
        // the next cycle.
        yield return 3000;

        mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress0"), false);
        mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress1"), false);
        mygui_ext.SetChildsActive(GameObject.Find("UIRoot/@Left_Panel/JunbeiCrystalProgress2"), false);

        yield return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventJunbeiArrived(float x, float y)
    {
        SceneEffect.PlayPosEffect("Other/LackClear_Fx_jieshu", x, y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleRecvEnterSceneEvent()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventScorelistUpdate()
    {
        // Rebuilt from scratch on each update, so players who drop out of the top three lose the
        // title.
        _rank_top3_aoi_ids.Clear();
        if (model._war_top5_score != null)
        {
            foreach (var sc in model._war_top5_score.top5score)
            {
                // Stops at the first entry ranked above 3, so entries are taken in list order and
                // any later top-3 entries are skipped.
                if (sc.rank > 3)
                    break;

                _rank_top3_aoi_ids.Add(sc.aoi_id);
            }
        }

        // Makes the object plugin ask HasTmpTitle again for the new top-3 list.
        PluginMM.obj.RefreshTmpTitle();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsCurrentJunbeiScene()
    {
        // True for either the regular or the XINSHOU_JUNBEI scene sort id.
        if (PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_JUNBEI)
            return true;
        if (PluginMM.scene.model.scene_base.scene_sort_id == (int)SceneBehaviorType.XINSHOU_JUNBEI)
            return true;

        return false;
    }

    //排名3以内称号变化
    List<int> _rank_top3_aoi_ids = new List<int>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        // Until both score and base info have arrived, no temporary title is shown.
        if (model._war_top5_score == null || model._war_base_info == null)
        {
            title_id = (int)ObjTitleType.None;
            return false;
        }

        if (obj != null)
        {
            if (_rank_top3_aoi_ids.Contains(obj.Data.aoi_id))
            {
                // Given only to objects whose aoi_id is in the current top-3 list.
                title_id = 10014;
                return true;
            }
        }

        title_id = 0;
        return false;
    }

    //打开军备之战规则界面
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowHelpPanel()
    {
        ShowPanel(ref _help_panel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HandleEventWarEnd()
    {

        ShowPanel(ref _result_panel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowEventWarEnd()
    {
        ShowPanel(ref _result_panel);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        ShowPanel(ref _score_panel);
        InitCountDownPanel();

        // Hides shared UI roots; GameObject.Find returns only active objects, so these must be
        // active when the scene is entered.
        UnityEngine.GameObject.Find("UIRoot/@Bottom_Right").SetActive(false);
        UnityEngine.GameObject.Find("UIRoot/@Right_Test_Btn").SetActive(false);
        UnityEngine.GameObject.Find("UIRoot/@All_Top/Big_panel/Common_Top_Big_HelpBtn").SetActive(false);
        
        // Fixed locked-camera angles, offset and distance for this scene.
        PluginMM.camera.LockView.angle_y = 0.8f;
        PluginMM.camera.LockView.offset_y = 1.2f;
        PluginMM.camera.LockView.angle_x = 33.3f;
        PluginMM.camera.LockView.distance = 24.9f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene()
    {
        // Drops the panel references held for this visit before the model data is cleared.
        _score_panel = null;
        _enter_panel = null;
        _count_panel = null;

        model.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.Empire;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ReliveConf GetShowRelive()
    {
        ReliveConf relive = new ReliveConf();
        // Disables paid revival in this scene.
        relive.MoneyRelive = false;
        return relive;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    //默认按阵营颜色显示
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType ret;
        // Camp is decided only by zhenyin: same value means Friend, anything else Enemy.
        if (self.zhenyin == target.zhenyin)
            ret = ObjCampType.Friend;
        else
            ret = ObjCampType.Enemy;
        return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave()
    {
        ConfirmLeave();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ConfirmLeave()
    {
        string msg = Lang.GetString("exit_black_sand");

        // Only the yes callback leaves the current behaviour; no is a null callback.
        CommonMessagePanel.ShowYesNo("",
            msg,
            () =>
            {
                PluginMM.scene.LeaveCurrentBehaviour();
            }
            , null);
    }

    //军备倒计时
    [MethodImpl(MethodImplOptions.NoInlining)]
    void InitCountDownPanel()
    {
        // Needs the countdown message from the server before entry; without it the panel is not
        // shown and an error is logged.
        B2C_JUNBEIWAR_TIME time = PluginMM.junbei.model._war_time;
        if (time == null)
        {
            Log.LogError("服务器未发送军备倒计时");

            return;
        }
        int server_time = (int)(TimeUtils.GetServerTimeMs() / 1000);
        // Remaining whole seconds, e.g. finish_time 1000 and server time 940000 ms gives 1000 -
        // 940 = 60.
        int count = time.finish_time - server_time;
        // Time already up: hide any countdown panel still held and show none.
        if (count <= 0)
        {
            if (_count_panel != null)
                _count_panel.Hide();
            return;
        }

        // Shows the remaining seconds with an empty completion callback.
        _count_panel = JunbeiZhenyinTimePanel.ShowMMSS(null, count, new Action(() => { }));

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Enter()
    {
        // Enters directly only when function 252 is open; otherwise a not-open tip is shown.
        if (PluginMM.func_open.IsFuncOpen(252))
        {
            PluginMM.team.EnterDirect(entity.Statics.PK_GAME_TYPE_ID_JUNBEI, 0);
            return;
        }
        BaseMM.notice.ShowTip(Lang.GetString("scene_not_open"), false, false);
    }

}
