/*
 * Panel whose init, refresh and click handlers are all empty, adding nothing to the base panel.
 */
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class StoragePanel : MyPanel2
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
    }

    protected override void OnClick(string id)
    {
    }
}
