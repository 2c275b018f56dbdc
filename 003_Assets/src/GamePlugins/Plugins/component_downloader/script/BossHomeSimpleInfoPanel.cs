/*
 * Keeps a small boss-home panel showing the current layer and either the highest level reached or
 * the boss-room team count. OnInit subscribes UpdateSelfInfo to two model events, OnTerm removes
 * both, and OnShow refreshes directly.
 */
using UnityEngine;
using mygui2;

public class BossHomeSimpleInfoPanel : MyPanel2
{
    private BossHomeModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.bosshome.model;
        PluginMM.bosshome.model.EventMaxLevelChange += UpdateSelfInfo;
        PluginMM.bosshome.model.EventOnUpdateSelfInfo += UpdateSelfInfo;
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnTerm()
    {
        PluginMM.bosshome.model.EventOnUpdateSelfInfo -= UpdateSelfInfo;
        PluginMM.bosshome.model.EventMaxLevelChange -= UpdateSelfInfo;
    }

    protected override void OnShow()
    {
        UpdateSelfInfo();
    }

    private void UpdateSelfInfo()
    {
        // Updates that arrive while hidden are dropped; OnShow calls this again, so the text is
        // rebuilt from the model when shown.
        if (Visible == false)
            return;
        if (_model != null && _model.Info != null)
        {
            SetText("Text_Tips", string.Format(Lang.GetString("#SID_385"), _model.Info.cur_lay));
            // Zero or negative team count shows the max-level prompt and now_max_level; for
            // example, 3 teams show the team-count prompt formatted with 3.
            if (_model.Info.boss_room_team_num <= 0)
            {
                SetText("Text_Prompt", Lang.GetString("#SID_382"));
                SetText("Text_Num", _model.now_max_level.ToString());
            }
            else
            {
                SetText("Text_Prompt", Lang.GetString("#SID_383"));
                SetText("Text_Num", string.Format(Lang.GetString("#SID_384"), _model.Info.boss_room_team_num));
            }
        }
    }
}
