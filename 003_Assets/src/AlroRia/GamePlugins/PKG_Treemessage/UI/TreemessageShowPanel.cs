/*
 * Shows one message's content and author nick, read from info on every show; info must be set
 * first, as TreemessageControl.ShowText does.
 */
using UnityEngine;

public class TreemessageShowPanel : mygui2.MyPanel2
{
    public PackMessageTree.MessageTree info;
    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        mygui_ext.SetText(FindChild("contens", false, true), info.content);
        mygui_ext.SetText(FindChild("playername", false, true), info.nick);

    }


    protected override void OnClick(string id)
    {

    }

}
