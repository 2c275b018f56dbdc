using UnityEngine;
using mygui2;
using Module;

public class AchieveHelpPanel : MyPanel2
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {

    }

    protected override void OnClick(string id)
    {
    }
}
