/*
 * Lets the player rename the record held in PluginMM.shenbing.model.info. Showing the panel fills
 * the rename cost label. The confirm button sends the typed name through SendRename after a yes/no
 * dialog. A rename counts as free when the stored name is null or empty, and then no cost is shown
 * or quoted.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class ShengBingRenamePanel : MyPanel2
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
        ShenBingInfo info = PluginMM.shenbing.model.info;
        GameObject go = FindChild("txt_cost", false, true);
        FindChild("name", false, true).SetText(Lang.GetString("view.put_mingzi"));
        int cost = PluginMM.equipControl.model.GetEquipPrice("com.star.heidishilian.change_name", 99999);
        // This is the same free test as OnClick: a record with no name yet is renamed without
        // cost, so the label stays blank. For example, a null name gives "", while a set name with
        // price 50 gives "50".
        bool isFree = string.IsNullOrEmpty(info.info.name);

        if (isFree)
        {
            go.SetText("");
        }
        else
        {
            go.SetText("" + cost);
        }
    }

    protected override void OnClick(string id)
    {
        ShenBingInfo info;
        int cost;
        string text;

        // Only the confirm button is handled; any other id is ignored.
        if (id != "btnRight")
        {
            return;
        }

        text = FindChild("InputField", false, true).GetComponent<InputField>().text;

        // Empty input stops here with a tip, so no dialog opens and no request is sent.
        if (string.IsNullOrEmpty(text))
        {
            BaseMM.notice.ShowTip(Lang.GetString("equip.lingjia_no_scrip"), false, false);
            return;
        }

        info = PluginMM.shenbing.model.info;
        bool isFree = string.IsNullOrEmpty(info.info.name);

        // Both branches send the same rename when the player answers yes; they differ only in the
        // dialog text. The paid branch fetches the price again at click time and quotes it through
        // TipsUtils' cost icon.
        if (isFree)
        {
            string msg1 = "";
            string msg2 = Lang.GetString("shenbing.rename_confirm");
            CommonMessagePanel.ShowYesNo(msg1, msg2, delegate {
                PluginMM.shenbing.model.SendRename(text);
            }, null, "", 0);
        }
        else
        {
            cost = PluginMM.equipControl.model.GetEquipPrice("com.star.heidishilian.change_name", 99999);
            string msg1 = "";
            string msg2 = Lang.GetString("equip.comfirm_change", TipsUtils.GetConsumeTipsicon(cost, true));
            CommonMessagePanel.ShowYesNo(msg1, msg2, delegate {
                PluginMM.shenbing.model.SendRename(text);
            }, null, "", 0);
        }
    }
}
