/*
 * Shows the current gang war task's progress as a target label, a score label and a slider set to
 * current score over total score. It refreshes when shown and on each task-info update event from
 * the gang war model, and unsubscribes when hidden.
 */
using entity;
using mygui2;

internal class GangWarTaskPanel : MyPanel2
{
    private GangWarModel _model;

    private UnityEngine.UI.ClipSlider _slider;

    protected override void OnInit()
    {
        _model = PluginMM.gang_war.model;
        _slider = FindChild<UnityEngine.UI.ClipSlider>("slider", false, true);
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        PluginMM.gang_war.model.EventTaskInfoUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        // Removing the handler added in OnShow keeps repeated show/hide cycles from stacking
        // duplicate subscriptions.
        PluginMM.gang_war.model.EventTaskInfoUpdate -= UpdateUI;
        base.OnHide();
    }

    private void UpdateUI()
    {
        // A zero war ID means there is no current war, so the labels and slider keep their
        // previous values.
        if (_model.CurWarID == 0)
        {
            return;
        }

        var war = DB.GangWarMap[_model.CurWarID];
        // Only game types 1 and 2 update the display; any other type leaves it unchanged.
        if (war.game_type == 1)
        {
            if (_model.GoddessInfo == null)
            {
                return;
            }
            SetText("targetInfo", Lang.GetString("common_blank"));
            SetText("scoreInfo", _model.GoddessInfo.cur_score.ToString());
            // For example, cur_score 30 with total_score 120 fills the slider to 0.25.
            _slider.SetValues(0f, (float)_model.GoddessInfo.cur_score / (float)_model.GoddessInfo.total_score);
        }
        else if (war.game_type == 2)
        {
            if (_model.MonsterInfo == null)
            {
                return;
            }
            SetText("targetInfo", Lang.GetString("gangwar_task_desc3", _model.MonsterInfo.cur_phase, _model.MonsterInfo.phase_total));
            SetText("scoreInfo", _model.MonsterInfo.cur_score.ToString());
            _slider.SetValues(0f, (float)_model.MonsterInfo.cur_score / (float)_model.MonsterInfo.total_score);
        }
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "rank":
                break;
            default:
                break;
        }
    }
}
