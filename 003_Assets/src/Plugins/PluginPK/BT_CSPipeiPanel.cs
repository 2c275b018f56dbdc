/*
 * Shows a matchmaking panel that reacts to the model's status (0, 1 or 2) and reports the player's
 * score. OnShow subscribes to score updates, starts a watcher that hides the panel when the scene
 * sort id is neither 36 nor 37, and renders the current status. Status 0 runs a five-second
 * countdown that calls StartPK. Status 1 shows time left until PiPeiEndTime. Status 2 greys out
 * and disables the button. Clicking the button starts matching at status 0 and cancels it at
 * status 1.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;

public class BT_CSPipeiPanel : MyPanel2
{
    private BT_CSModel _model;
    private Button _btn;

    // Stand-in for the obfuscator's hidden-string routine (a string by its key): it decodes nothing;
    // whatever the key, it returns one fixed placeholder.
    private static string LKC(string key)
    {
        return "<hidden>";
    }
    
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.bt_cs.model;
        _btn = FindChild<Button>(LKC("UseDaoju.InputPanel.QccButton"), false, true);
    }
    public override bool OnPressBack()
    {
        return false;
    }
    /// <summary>
    /// Waits one step before each check, so the panel stays up while the scene sort id is 36 or 37
    /// and hides once it is anything else.
    /// </summary>
    IEnumerator CheckHide()
    {
        while (Visible)
        {
            yield return 300;
            if (PluginMM.scene.model.scene_base.scene_sort_id == 36 || PluginMM.scene.model.scene_base.scene_sort_id == 37) continue;
            Hide();
            break;
        }
    }
    protected override void OnShow()
    {
        // Paired with the unsubscribe in OnHide, so repeated show/hide cycles never stack
        // handlers.
        _model.EventScoreUpdate += UpdateScore;
        StartTask(LKC("BT_CSPipeiPanel.CheckHide"), CheckHide());
        UpdateInfo();
    }

    protected override void OnHide()
    {
        _model.EventScoreUpdate -= UpdateScore;
    }
    public void UpdateInfo()
    {
        if (!Visible) return;
        CheckStatue();
    }

    void UpdateScore()
    {
        // Starts from the team score and replaces it with the player's own member score when the
        // role's unique_key matches. If no member matches, the team score is shown.
        int? val = PluginMM.best_team.model.SelfTeam.team_info.score;
        foreach (var e in PluginMM.best_team.model.SelfTeam.team_info.members)
        {
            if (e.unique_key == PluginMM.role.model.role.unique_key)
            {
                val = e.score;
                break;
            }
        }
        SetText(LKC("UIBTCSPanel.LabelInfo"), Lang.GetString(LKC("BT.Message.NewBTCS14"), val, PluginMM.bt_cs.model.PipeiRank));
    }

    void CheckStatue()
    {
        if (!Visible) return;

        {
            SetText(LKC("UIBTCSPanel.LabelInfo"), Lang.GetString(LKC("BT.Message.NewBTCS15"), PluginMM.best_team.model.GetSelfChusaiLeftTime(), 10));
            UpdateScore();

            // Any status other than 0, 1 or 2 leaves the button and the LabelPipei text unchanged.
            int status = _model.Status;
            if (status == 0)
            {
                _btn.interactable = true;
                UnityEngine.ugui_ext.SetGrayAll(_btn.gameObject, false, true, false);
                SetText(LKC("UIBTCSPanel.LabelPipei"), Lang.GetString(LKC("BT.Message.NewBTCS12")));
                StartTask(LKC("BT_CSPipeiPanel._AutoStart"), _AutoStart());
            }
            else if (status == 1)
            {
                StartTask(LKC("BT_CSPipeiPanel._CheckTime"), _CheckTime());
                _btn.interactable = true;
                UnityEngine.ugui_ext.SetGrayAll(_btn.gameObject, false, true, false);
                mygui_ext.SetText(_btn, LKC("UIBTCSPanel.BtnPipei"), Lang.GetString(LKC("BT.Message.NewBTCS16")));
            }
            else if (status == 2)
            {
                _btn.interactable = false;
                UnityEngine.ugui_ext.SetGrayAll(_btn.gameObject, true, true, false);
                SetText(LKC("UIBTCSPanel.LabelPipei"), Lang.GetString(LKC("BT.Message.NewBTCS26")));
            }
        }
    }

    IEnumerator _AutoStart()
    {
        // The deadline is fixed once, five server seconds ahead. For example, two seconds in, the
        // label shows 3. StartPK is called at most once per run, after which the loop breaks.
        int sec = TimeUtils.GetServerTimeSec() + 5;
        // Stops without starting if the status leaves 0 early, for example after a click already
        // called StartPK.
        while (_model.Status == 0)
        {
            int leftTime = sec - TimeUtils.GetServerTimeSec();
            if (leftTime > 0)
            {
                mygui_ext.SetText(_btn, LKC("UIBTCSPanel.BtnPipei"), Lang.GetString(LKC("BT.Message.NewBTCS13"), leftTime));
            }
            else
            {
                _model.StartPK();
                mygui_ext.SetText(_btn, LKC("UIBTCSPanel.BtnPipei"), Lang.GetString(LKC("BT.Message.NewBTCS13"), 0));
                break;
            }
            yield return 500;
        }
    }

    IEnumerator _CheckTime()
    {
        // Read once, so later changes to PiPeiEndTime are not picked up by this loop.
        int endTime = PluginMM.bt_cs.model.PiPeiEndTime;
        while (Visible)
        {
            if (_model.Status != 1)
                break;
            long now = TimeUtils.GetServerTimeMs() / 1000;
            int leftTime = endTime - (int) now;
            // Clamps an overdue countdown to zero. With an end time of 1000 and now at 1003, the
            // label shows 0 instead of -3.
            if (leftTime < 0)
            {
                leftTime = 0;
            }
            SetText(LKC("UIBTCSPanel.LabelPipei"), Lang.GetString(LKC("BT.Message.NewBTCS27"), leftTime));
            yield return 500;
        }
    }

    protected override void OnTerm()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == LKC("UseDaoju.InputPanel.QccButton"))
        {
            int status = _model.Status;
            // Statuses other than 0 and 1 ignore the click.
            if (status == 0)
            {
                PluginMM.bt_cs.model.StartPK();
            }
            else if (status == 1)
            {
                PluginMM.bt_cs.model.CancelPK();
            }
        }
    }
}
