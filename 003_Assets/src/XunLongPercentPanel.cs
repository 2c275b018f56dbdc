/*
 * Displays progress toward a pass score as a percentage in the "percent" text field. The panel
 * subscribes to the shared xunlong model's scene-info and result events on init and unsubscribes
 * on term. When results arrive, the display is forced to 100.
 */
using UnityEngine;
using mygui2;

public class XunLongPercentPanel : MyPanel2
{
    XunLongModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.xunlong.model;
        PluginMM.xunlong.model.EventSceneInfoUpdate += UpdateList;
        PluginMM.xunlong.model.EventResultUpdate += GameEnd;
    }
    protected override void OnTerm()
    {
        PluginMM.xunlong.model.EventSceneInfoUpdate -= UpdateList;
        PluginMM.xunlong.model.EventResultUpdate -= GameEnd;
    }
    public override bool OnPressBack()
    {
        return false;
    }
    protected override void OnShow()
    {
        UpdateList();
    }
    void UpdateList()
    {
        if (_model == null)
        {
            return;
        }
        // Updates are skipped while hidden, but OnShow calls UpdateList, so the panel catches up
        // when it appears.
        if (!Visible)
        {
            return;
        }
        if (_model.SceneInfo == null)
        {
            return;
        }
        // For example, a cur_score of 45 against a pass_need_score of 60 shows 75.
        SetText("percent", Lang.GetString("xunlong_panel_percent", (_model.SceneInfo.cur_score * 100 / _model.SceneInfo.pass_need_score)));
    }
    void GameEnd()
    {
        SetText("percent", Lang.GetString("xunlong_panel_percent", 100));
    }
}
