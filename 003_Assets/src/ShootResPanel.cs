/*
 * Displays the outcome of a shot from the public fields, which are read only when the panel is
 * shown, so they must be set before each show. A miss shows two localized messages and hides the
 * item icon. A hit shows the item through equip_ext, with a separate message and a played effect
 * when quality is 3.
 */
using System.Text;
using UnityEngine;

public class ShootResPanel : mygui2.MyPanel2
{
    public int equipid;
    public int quality;
    public bool ishit;
    public int num;
    protected override void OnInit()
    {
    }
    protected override void OnShow()
    {
        updateview();
    }
    private void updateview()
    {
        var shootModel = PluginMM.shoot.model;
        GameObject itemQuality = base.FindChild("equip/img_item_quality", false, true);
        GameObject cdText = base.FindChild("shooting/cdtext", false, true);
        GameObject legendText = base.FindChild("legend/text", false, true);
        GameObject readyText = base.FindChild("ready/ready", false, true);
        GameObject returnEffect = base.FindChild("cfx_ui_new_return", false, true);
        // Both texts are re-enabled on every show, since either branch below writes to them.
        legendText.SetActive(true);
        cdText.SetActive(true);
        // Clearing first keeps a quality-3 effect from an earlier show off a later result.
        base.ClearEffect(returnEffect);
        if (!this.ishit)
        {
            mygui_ext.SetText(cdText, "");
            mygui_ext.SetText(legendText, Lang.GetString("shootres_panel_2"));
            mygui_ext.SetText(readyText, Lang.GetString("shootres_panel_3"));
            itemQuality.SetActive(false);
            return;
        }
        mygui_ext.SetText(legendText, "");
        if (this.quality == 3)
        {
            mygui_ext.SetText(cdText, Lang.GetString("shootres_panel_8"));
            base.PlayEffect("cfx_ui_new_return", returnEffect, Vector2.zero, -1f, -5);
        }
        else
        {
            mygui_ext.SetText(cdText, Lang.GetString("shootres_panel_1"));
        }
        mygui_ext.SetText(readyText, Lang.GetString("shootres_panel_11"));
        itemQuality.SetActive(true);
        // Fills the visible quality slot with the hit item's id and count.
        equip_ext.SetEquipItemUI(itemQuality, this.equipid, this.num, true);
    }
    protected override void OnClick(string id)
    {
        // Every click id other than "close_click" is ignored.
        bool flag = !(id == "close_click");
        if (flag)
        {
            return;
        }
        base.Hide();
    }
}
