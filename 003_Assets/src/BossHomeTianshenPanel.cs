/*
 * Shows a progress slider set from the boss-home model's TinshenProgress value each time the panel
 * opens; calling UpdateInfo refreshes the slider again.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class BossHomeTianshenPanel : MyPanel2
{
    private ClipSlider _slider;
    private BossHomeModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        _slider = base.FindChild<ClipSlider>("Panel_Progress/Slider_Progress");
        _model = PluginMM.bosshome.model;
    }
    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        float t = _model.TinshenProgress;
        _slider.Value = t;
    }

}
