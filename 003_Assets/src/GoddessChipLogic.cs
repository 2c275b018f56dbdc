/*
 * Shows the items stored under package type 12 as a list. Each time the panel is shown, it looks
 * up the list widget, sorts those items in place and fills one row per item through updateItem. It
 * then shows an empty-state child when there are no items, or scrolls to the first item. OnClick
 * routes clicks by id prefix to the package controller, either to run an item function or to show
 * an item tip.
 */
using System;
using mygui2;
using System.Collections.Generic;
using entity;

public class GoddessChipLogic : UILogic
{
    private UnityEngine.UI.List m_itemlist;

    public GoddessChipLogic()
    {
    }

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        m_itemlist = FindChild("EuaDGVx8q", false, true).GetComponent<UnityEngine.UI.List>();
        updateview();
    }

    private void updateItem(UnityEngine.GameObject item, ChItemPackage iteminfo)
    {
        int equipid = iteminfo.equip_id;
        // Gives the row a name that starts with the same prefix OnClick checks before showing an
        // item tip.
        item.name = "xjQs9MuZ" + iteminfo.order_by;
        var baseinfo = DB.EquipBaseMap[equipid];
        PackageUtils.updatePackageItem(item, iteminfo, baseinfo, true);
    }
    void updateview()
    {
        List<ChItemPackage> items = PluginMM.packageControl.model.packageTypeDic[12];
        PluginMM.packageControl.model.SortItemList(items, 12, false, false);
        m_itemlist.UpdateItems(items, updateItem, 0);
        if (items.Count == 0)
        {
            FindChild("IfPefgbOCeKIPFu", false, true).SetActive(true);
        }
        else
        {
            FindChild("IfPefgbOCeKIPFu", false, true).SetActive(false);
            m_itemlist.MoveToItem(items[0], false, false);
        }
    }


    protected override void OnTerm()
    {
    }

    protected override void OnClick(string id)
    {
        if (id.StartsWith("i9CjxAR0aKB0QHV"))
        {
            var tipinfo = _cur_sender.GetData() as PackagePanel.ClickBtnInfo;
                PluginMM.packageControl.ResolveItemFunctionClick(tipinfo.clicktype, tipinfo.iteminfo);
            
        }
        else if (id.StartsWith("xjQs9MuZ"))
        {
            var item = _cur_sender.GetData() as ChItemPackage;
            PluginMM.packageControl.showItemTip(item);
            
        }
    }
}
