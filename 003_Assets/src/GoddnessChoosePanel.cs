/*
 * Lets the player pick one equipment item from Equips, passes it back to Parent and hides itself.
 * Parent and Equips must be set before showing. OnShow fills the "content" list, and OnInitItem
 * attaches each item to its EquipBox so that OnClick can read it back from the clicked box.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;

public class GoddnessChoosePanel : mygui2.MyPanel2
{
    public GoddnessZengsongPanel Parent;
    public List<entity.EquipItem> Equips;

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnShow()
    {
        UnityEngine.UI.List itemlist = FindChild<UnityEngine.UI.List>("content");
        itemlist.UpdateItems<entity.EquipItem>(Equips, OnInitItem);
    }

    private void OnInitItem(GameObject item, entity.EquipItem equip_info)
    {
        entity.EquipBase info = DB.EquipBaseMap[equip_info.equip_id];

        GameObject equip_box_temp = item.FindChild("EquipBox", false);
        equip_ext.SetEquipBoxNoTips(equip_box_temp, equip_info.equip_id, equip_info.stack_num, 0, 2);
        item.FindChild("info1").SetText(info.title);
        item.FindChild("info2").SetText(info.intro);
        // Attaching the item here is what lets OnClick recover it. A clicked box with no item
        // attached fails the null check there and is ignored.
        item.FindChild("EquipBox", false).SetData(equip_info);
    }

    protected override void OnClick(string id)
    {

        if (id == "EquipBox")
        {
            entity.EquipItem equip_info = _cur_sender.GetData() as entity.EquipItem;
            if (equip_info != null)
            {
                Parent.SetChoosedEquip(equip_info);
                this.Hide();
            }
        }
    }

    public override bool OnPressBack()
    {
        return true;
    }
}
