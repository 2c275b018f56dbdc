/*
 * Panel that routes each OnShow call to updateview; the init and click overrides add no behavior.
 */
using UnityEngine;
using mygui2;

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
