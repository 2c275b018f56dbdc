/*
 * Builds the item list for the wing list panel from the package model, opens that panel in wear or
 * merge mode, finds the upgrade row for a quality and the role's profession, and sends a chosen
 * item to the model as either a wear or a merge request. One WingListView instance is created on
 * first use and reused by both show methods. Whether the role already owns a wing, read from the
 * model's RoleWingInfo, decides which request WingWear sends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PackWing;
using entity;
using System.Text;

public class WingControl : Control {
    public WingModel model;
    private WingListView m_listview;

    public override void OnAppInit()
    {
        
    }

    /// <summary>
    /// Returns every package type 101 entry, sorted with the package model's comparer. In merge
    /// mode it also appends type 2 entries with nonzero stack_num whose EquipBase has equip_sort_id
    /// 2102. These are added after the sort, so they stay in package order at the end of the list.
    /// </summary>
    public List<entity.ChItemPackage> GetListItem(WingListViewType viewtype)
    {
        // Copying into a new list means the Sort below reorders only this list, not the shared
        // package list.
        List<entity.ChItemPackage> returnlist = new List<entity.ChItemPackage>();
        List<entity.ChItemPackage> typepacklist = PluginMM.packageControl.model.packageTypeDic[101];
        returnlist.AddRange(typepacklist);
        returnlist.Sort(PluginMM.packageControl.model.sortItems);
        if (viewtype == WingListViewType.MergeViewType)
        {
            List<entity.ChItemPackage> typepacklist2 = PluginMM.packageControl.model.packageTypeDic[2];
            for (int i = 0; i < typepacklist2.Count; i++)
            {
                int equiped = typepacklist2[i].equip_id;
                // The EquipBase lookup runs before the stack_num check, so it is done for every
                // type 2 entry, including empty stacks.
                EquipBase eb = DB.EquipBaseMap[equiped];
                if (typepacklist2[i].stack_num == 0)
                {
                    continue;
                }
                if (eb.equip_sort_id == 2102)
                {
                    returnlist.Add(typepacklist2[i]);                    
                }
            }
        }
        return returnlist;
    }

    /// <summary>
    /// The same view object is shared with ShowMergeWingList. ViewType and itemlist are set before
    /// ShowPanel so the panel opens in the right mode. The wear list opens even when it is empty.
    /// </summary>
    public void ShowWearWingList()
    {
        if (m_listview == null)
        {
            m_listview = new WingListView();
        }

        m_listview.ViewType = WingListViewType.WearViewType;
        m_listview.itemlist = GetListItem(WingListViewType.WearViewType);

        ShowPanel<WingListView>(ref m_listview, true);
    }

    public void ShowMergeWingList()
    {
        if (m_listview == null)
        {
            m_listview = new WingListView();
        }
        
        m_listview.ViewType = WingListViewType.MergeViewType;
        m_listview.itemlist = GetListItem(WingListViewType.MergeViewType);

        // In merge mode an empty list shows a tip instead of opening the panel.
        if (m_listview.itemlist.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("wing_noitem"));
            return;
        }

        ShowPanel<WingListView>(ref m_listview, true);
    }

    /// <summary>
    /// Scans DB.WingUpgradeList in order and returns the first row whose quality and prof both
    /// match. It returns null when no row matches. For example, quality 3 with role prof 2 picks
    /// the first row where quality is 3 and prof is 2.
    /// </summary>
    public ChWingUpgradeBase GetWingUpgrade(int quality)
    {

        ChWingUpgradeBase temp = null;
        for (int i = 0; i < DB.WingUpgradeList.Count; i++)
        {
            ChWingUpgradeBase upgrade = DB.WingUpgradeList[i];
            if (upgrade.quality != quality)
            {
                continue;
            }
            bool profOk = upgrade.prof == PluginMM.role.model.role.prof;
            if (profOk)
            {     
                temp = upgrade;
                break;
            }
        }

        return temp;
    }


    //first is wing wear reequet  
    public void WingWear(entity.ChItemPackage packetinfo)
    {
        // Quality above 0 means the role already has a wing. The first item activates the wing,
        // and any later item is merged with a count of 1.
        bool hadWing = (PluginMM.wing.model.RoleWingInfo.quality > 0);
        if (hadWing == false)
        {
            model.WearWingReq(packetinfo.ch_equip_id);
        }
        else
        {
            model.MergeReq(packetinfo.ch_equip_id, 1);
        }
    }
    
}
