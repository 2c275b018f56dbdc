/*
 * Runs the client side of a team match mode across scene sort ids 36 and 37, turning match status
 * and results from BT_CSModel into panels and dialogs. OnAppInit registers the behavior for both
 * scenes and subscribes CheckStatus and FightEnd to the model's events. EnterScene requests the
 * status and opens the matching panel in scene 36, or the bar and score panels otherwise. The
 * model also calls LunKong, PeiPeiSucess and CheckPrepare directly when matching messages arrive.
 */
using PackBestTeam;
using UnityEngine;
 
     
public class BT_CSControl : SceneBehavior
{
    /// <summary>
    /// Must be assigned before OnAppInit runs, because OnAppInit subscribes to this model's events.
    /// </summary>
    public BT_CSModel model;

    /// <summary>
    /// ShowPanel takes these by ref, so it may create and store a panel on first use; until then
    /// they can be null.
    /// </summary>
    private BT_CSPipeiPanel _pipei_panel;
    private BT_cs_bar_panel _left_bar;
    private BT_cs_score_panel _score_panel;


    //------------------------------------------------------------------------------

    // 框架事件
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(36, this);
        PluginMM.scene.RegisterBehavior(37, this);
        model.EventStatusUpdate += CheckStatus;
        model.EventEnd += FightEnd;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.BESTTEAM;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    /// <summary>
    /// 自动满血复活
    /// </summary>
    public override ReliveConf GetShowRelive()
    {
        // Defaults to 10 so the relive option stays available when the local role has no entry in
        // ScoreInfo.
        int life = 10;
        foreach (var score in model.ScoreInfo)
        {
            // If several entries match, the last one wins. For example, an entry with life 0 leads
            // to null, so no relive is offered.
            if (score.gcid == (long)PluginMM.role.model.role.gcid)
            {
                life = score.life;
            }
        }
        if (life == 0)
        {
            return null;
        }
        return base.GetShowRelive();
    }

    public override bool IsCanAttack()
    {
        return model.Status == 2;
    }

    public override void OnClickLeave()
    {
        // Both branches show a yes/no dialog that leaves on confirm; only the warning text depends
        // on whether status is 2.
        if (model.Status != 2)
        {
            CommonMessagePanel.ShowYesNo(
                "",
                Lang.GetString("Leave_WarningTips"),
                () => { PluginMM.scene.LeaveCurrentBehaviour(); },
                null, "", 0);
        }
        else
        {
            CommonMessagePanel.ShowYesNo(
                "",
                Lang.GetString("BestTeam_End"),
                () => { PluginMM.scene.LeaveCurrentBehaviour(); },
                null, "", 0);
        }
    }

    //-------------

    public override bool OnPressBack()
    {
        // Returns true after sending the back press to the same leave confirmation.
        OnClickLeave();
        return true;
    }

    public override void EnterScene()
    {
        PluginMM.voice_chat.MainUiVoiceChatCtr(false, false);
        if (PluginMM.scene.model.scene_base.scene_sort_id == 36)
        {
            // The status reply from the server triggers CheckStatus through the model's event.
            model.GetStatus();
            PluginMM.camera.LockView.angle_y = 0.0f;
            ShowPanel<BT_CSPipeiPanel>(ref _pipei_panel, true);
        }
        else
        {
            PluginMM.camera.LockView.angle_y = 0.0f;
            model.GetStatus();
            ShowPanel<BT_cs_bar_panel>(ref _left_bar, true);
            ShowPanel<BT_cs_score_panel>(ref _score_panel, true);
        }
    }

    public override void LeaveScene()
    {
        PluginMM.voice_chat.MainUiVoiceChatCtr(true, false);
        base.LeaveScene();
    }

    /// <summary>
    /// 检查倒计时
    /// </summary>
    public void CheckPrepare(int start_time)
    {
        // The countdown is shown only while the server time is still before start_time, so late
        // VS_INFO messages show nothing.
        if (TimeUtils.GetServerTimeSec() < start_time)
        {
            PreparePanel.Show(3, null);
        }
    }

    private void CheckStatus()
    {
        //0:未开始1：匹配中2：匹配完成，未开始战斗
        int status = model.Status;
        // Status 0 hides the score panel, 1 shows and refreshes the matching panel, and 2 swaps
        // the matching panel for the score panel. Other values, such as the -1 set on restart,
        // change nothing.
        switch (status)
        {
            case 0:
                ShowPanel(ref _score_panel, false);
                break;

            case 1:
                ShowPanel(ref _pipei_panel, true);
                _pipei_panel.UpdateInfo();
                break;

            case 2:
                ShowPanel(ref _pipei_panel, false);
                ShowPanel(ref _score_panel, true);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 轮空
    /// </summary>
    public void LunKong(int score)
    {
        CommonMessagePanel.ShowOk("", Lang.GetString("BestTeam_LunKong", score), LunkongCallback, null, "", 5);
    }

    private void LunkongCallback()
    {
        // Setting status 0 raises the status event, so CheckStatus hides the score panel before
        // this refresh.
        model.SetPiPeiStatus(0);

        // The variable is true when the panel is missing or hidden. For example, with a null panel
        // it is true and the method returns without UpdateInfo.
        bool visible = null != _pipei_panel ? !_pipei_panel.Visible : true;
        if (visible)
        {
            return;
        }
        _pipei_panel.UpdateInfo();
    }

    /// <summary>
    /// 匹配成功
    /// </summary>
    public void PeiPeiSucess()
    {
        // Status 2 makes CheckStatus close the matching panel and open the score panel.
        model.SetPiPeiStatus(2);
    }

    private void FightEnd()
    {
        if (model.EndInfo.is_win)
        {
            BehaviorConfirmPanel.Show(Lang.GetString("BestTeam_RedWin"), true,
                Lang.GetString("BestTeam_Score", model.EndInfo.score), Lang.GetString("btn_sure"),
                () => { FightEndCallBack(); }, 0);
        }
        else
        {
            BehaviorConfirmPanel.Show(Lang.GetString("BestTeam_BlueWIn"), true,
                Lang.GetString("BestTeam_Score", model.EndInfo.score), Lang.GetString("btn_sure"),
                () => { FightEndCallBack(); }, 0);
        }
    }

    private void FightEndCallBack()
    {
        // A remaining time of 0 or less leaves the scene after the result dialog. A positive value
        // reopens the matching panel for another round.
        int left_time = PluginMM.best_team.model.GetSelfChusaiLeftTime();
        bool end = left_time <= 0;

        if (end)
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }
        else
        {
            ShowPanel<BT_CSPipeiPanel>(ref _pipei_panel, true);
        }
    }
}
