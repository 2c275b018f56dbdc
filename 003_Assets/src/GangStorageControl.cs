/*
 * Gathers the player's items from package categories 6 and 18, keeps those of quality 5 or higher
 * that pass the dealability check, and shows them sorted in a gang storage list panel for
 * depositing. A tip is shown and nothing is gathered when the stored item count has reached
 * max_size, and a different tip is shown when no item qualifies. The panel instance is created on
 * first use and kept in a field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using entity;

public class GangStorageControl : Control
{
    public GangStorageModel model;

    private GangStorageListPanel m_storageList;

    public override void OnAppInit()
    {

    }
    public void StoragePutItem()
    {
        List<ChItemPackage> m_itemlist_temp;
        List<ChItemPackage> m_itemlist_temp1;
        List<ChItemPackage> m_itemlist_temp2;
        List<ChItemPackage> itemlist;
        if (m_storageList == null)
            m_storageList = new GangStorageListPanel();
        if (model.getStorgeItemnum() >= PluginMM.gangstorage.model.max_size)
        {
            BaseMM.notice.ShowTip(Lang.GetString(Lang.KEY.GANGSTORAGE_BAG_FULL), false, false);
            return;
        }
        m_itemlist_temp = new List<ChItemPackage>();
        m_itemlist_temp1 = PluginMM.packageControl.model.packageTypeDic[6];
        m_itemlist_temp2 = PluginMM.packageControl.model.packageTypeDic[18];
        // Both category lists are copied into a new list, so the filtering below leaves the
        // package model's own lists unchanged.
        m_itemlist_temp.AddRange(m_itemlist_temp1);
        m_itemlist_temp.AddRange(m_itemlist_temp2);
        itemlist = new List<ChItemPackage>();
        for (int tmp = 0; tmp < m_itemlist_temp.Count; tmp++)
        {
            int equip_id = m_itemlist_temp[tmp].equip_id;
            EquipBase equip_info = DB.EquipBaseMap[equip_id];
            // Items of quality 4 or lower are skipped, while items of quality 5 or higher go on to
            // the dealability check.
            if (equip_info.quality < 5)
            {
                continue;
            }
            if (!(PackageUtils.isItemCanDeal(m_itemlist_temp[tmp], true)))
            {
                continue;
            }
            itemlist.Add(m_itemlist_temp[tmp]);
        }
        if (itemlist.Count != 0)
        {
            itemlist.Sort(new System.Comparison<ChItemPackage>(PluginMM.packageControl.model.sortItems));
            // The filtered list is set on the panel before ShowPanel, which receives the panel by
            // ref.
            m_storageList.itemlist = itemlist;
            base.ShowPanel<GangStorageListPanel>(ref m_storageList, true);
        }
        else
        {
            //提示无可放置装备
            BaseMM.notice.ShowTip(Lang.GetString(Lang.KEY.GANGSTORAGE_BAG_NO_ITEM), false, false);
            return;
        }
    }
}
