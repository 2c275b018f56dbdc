/*
 * A panel that keeps the model from PluginMM.worldcup after base initialisation and hides itself
 * when its close button is clicked.
 */
using UnityEngine;
using mygui2;
using PackWorldCup;
using PackScene;

public class HorseRaceToplistHelpPanel : MyPanel2
{
    WorldCupModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.worldcup.model;
    }

    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
    }

    private void UpdateUI()
    {
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            // Only "btn_close" is handled; clicks with any other id are ignored.
            case "btn_close":
                Hide();
                break;
        }
    }
}
