/*
 * Lists the package items of one category and sends the selected ones to storage. Each time the
 * panel is shown, the list is rebuilt from the package model. Each row is drawn from its item's
 * equipment base data and carries the item itself, so a click handler can read the selection back.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class StorageListPanel : MyPanel2
{
    /// <summary>
    /// Category passed to GetItemList; the caller sets it before the panel is shown.
    /// </summary>
    public int packtype;
    private UnityEngine.UI.List m_itemlist;

    protected override void OnInit()
    {
        m_itemlist = FindChild("ScrollList", false, true).GetComponent<UnityEngine.UI.List>();
        m_itemlist.isDynamic = true;
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateitem(GameObject itemgo, ChItemPackage iteminfo)
    {
        EquipBase navi = null;
        navi = DB.EquipBaseMap[iteminfo.equip_id];
        PackageUtils.updatePackageItem(itemgo, iteminfo, navi, false);
        // Attaches the item to the row so that GetSelectedDataList can return it later.
        mygui_ext.SetData(itemgo, iteminfo);
    }

    private void updateview()
    {
        if (!Visible) return;
        m_itemlist.RemoveAllItems(false);
        List<ChItemPackage> itembags = PluginMM.packageControl.model.GetItemList(packtype);
        if (itembags != null)
        {
            for (int i = 0; i < itembags.Count; i++)
            {
                m_itemlist.UpdateItems(itembags, updateitem);
            }
        }
    }

    protected override void OnClick(string id)
    {
        if(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338882))
        {
            var sels = m_itemlist.GetSelectedDataList();
            // With nothing selected, show a tip and leave the panel open.
            if(sels.Count == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(566828)), false, false);
                return;
            }
            List<int> ll = new List<int>();
            List<int> equipids = new List<int>();
            for(int i = 0; i < sels.Count; ++i)
            {
                ChItemPackage rr = sels[i] as ChItemPackage;
                equipids.Add(rr.equip_id);
                // Both lists stay index-aligned: entry i of each comes from the same selected
                // item.
                ll.Add(rr.ch_equip_id);
            }
            PluginMM.storage.model.SendPut(equipids, ll);
            Hide();
        }
        else if(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(566886))
        {
            m_itemlist.SelectAll();
        }

    }
}
