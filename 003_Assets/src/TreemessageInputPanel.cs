/*
 * Panel that shows the held count of item 21010994 and, when the center button is clicked, passes
 * the input field's text to PluginMM.treemessage.model.SendText, but only if at least one of that
 * item is held and the text is non-empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreemessageInputPanel : mygui2.MyPanel2
{
    protected override void OnInit()
    {


    }

    protected override void OnShow()
    {
        // Refreshed on every show, so the count stays current.
        updateview();
    }

    void updateview()
    {
        var frame = FindChild("frame");
        {
            var num = PluginMM.packageControl.model.GetEquipNumberByID(21010994);
            frame.FindChild("text").SetText(Lang.GetString(Const.S08, num));
            equip_ext.SetEquipBoxUI(frame.FindChild("item_icon"), 21010994);
        }
    }


    protected override void OnClick(string id)
    {
        if (id == "button_centro")
        {
            // The item check runs first, so a player without the item sees that tip even if the
            // field is empty.
            if (PluginMM.packageControl.model.CheckEquipNum(21010994, 1) == false)
            {
                Log.LogInfo(Const.S10, 21010994);
                BaseMM.notice.ShowTip(Lang.GetString(Const.S09));
                return;
            }
            var text_all = FindChild("inputfield").GetComponent<Text>();
            if (text_all.text == "")
            {
                BaseMM.notice.ShowTip(Lang.GetString(Const.S06));
                return;
            }
            PluginMM.treemessage.model.SendText(text_all.text);
        }
    }

}
