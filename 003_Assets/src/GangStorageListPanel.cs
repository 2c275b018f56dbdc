/*
 * Shows a selectable list of item packages that the player can sell into gang storage, with a
 * running count and total price of the selection. OnInit caches the list control, and each OnShow
 * rebuilds the rows from itemlist through updateitem. OnPreChange can cancel a row being switched
 * on when the selection would exceed the remaining storage slots. OnChange then refreshes the
 * count and price labels. OnClick either sends the selected items as one sell request or opens the
 * tip for a clicked item image.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class GangStorageListPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Rows are rebuilt from this list on every show; updateview hands it unchanged to the list
    /// control.
    /// </summary>
    public List<entity.ChItemPackage> itemlist;
    private UnityEngine.UI.List m_listgo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        m_listgo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232626), false, true).GetComponent<UnityEngine.UI.List>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        updateview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateitem(UnityEngine.GameObject item, entity.ChItemPackage iteminfo)
    {
        int equipid = iteminfo.equip_id;
        mygui_ext.SetData(item, (object)iteminfo);
        // The static equipment record supplies the title, quality colour, intro and gang storage
        // price shown on the row.
        entity.EquipBase equip = DB.EquipBaseMap[equipid];
        UnityEngine.GameObject imggo = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227240), false, true);
        // The image child carries the same package so that a click on it can recover the item in
        // OnClick through GetData(_cur_sender).
        mygui_ext.SetData(imggo, (object)iteminfo);
        equip_ext.SetEquipBoxNoTips(imggo, equipid, iteminfo.stack_num, 0, 2, true);
        // Ensures the image has a Button so it can raise the click that OnClick handles.
        GameObjectUtils.GetOrCreateComponent<UnityEngine.UI.Button>(imggo);
        mygui_ext.SetText((UnityEngine.EventSystems.UIBehaviour)mygui_ext.FindChild<UnityEngine.UI.Text>(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227284), false, true), equip.title);
        mygui_ext.FindChild<UnityEngine.UI.Text>(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227284), false, true).color = PackageUtils.GetColorByQuality(equip.quality);
        PackageUtils.SetItemTitle(iteminfo, equip, imggo);
        mygui_ext.SetText(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227258), false, true), equip.intro);
        UnityEngine.GameObject recyclego = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227332), false, true);
        string recycletext = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338776);
        // Fills the price text with the item's gang_storage_price through a localized format
        // string.
        mygui_ext.SetText(recyclego, Lang.GetString(recycletext, equip.gang_storage_price));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateview()
    {
        bool visible = Visible;
        // A hidden panel is not rebuilt, so an update here has no effect until the panel becomes
        // visible.
        if (!visible)
        {
            return;
        }
        // Old rows are cleared first so the selection restarts empty, and both labels are reset to
        // 0 to match it.
        m_listgo.RemoveAllItems(false);
        m_listgo.UpdateItems<entity.ChItemPackage>(itemlist, updateitem, 0);
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338816), false, true), 0);
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92148), false, true), 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPreChange(string id)
    {
        // The flag is true when the id differs, so only that one control's changes get past this
        // check.
        bool istargetid = !(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(178926));
        if (istargetid)
        {
            return;
        }
        List<object> iteminfos = m_listgo.GetSelectedDataList();
        UnityEngine.GameObject togglego = ((UnityEngine.Component)_cur_event_data.item).gameObject;
        // A toggle that is already on is being switched off, and deselecting is never limited.
        if (togglego.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            return;
        }
        // The selected list does not yet include the pending row, hence Count + 1.
        if (!additem(iteminfos.Count + 1))
        {
            // Cancelling keeps the toggle off.
            _cur_event_data.canceled = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        bool istargetid = !(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(178926));
        if (istargetid)
        {
            return;
        }
        List<object> iteminfos = m_listgo.GetSelectedDataList();
        // Sums gang_storage_price over the selection, e.g. two items priced 30 and 50 show a count
        // of 2 and a price of 80.
        int price = 0;
        for (int i = 0; i < iteminfos.Count; i++)
        {
            entity.ChItemPackage iteminfo = iteminfos[i] as entity.ChItemPackage;
            entity.EquipBase equip = DB.EquipBaseMap[iteminfo.equip_id];
            price += equip.gang_storage_price;
        }
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338816), false, true), iteminfos.Count);
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92148), false, true), price);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool additem(int selectnum)
    {
        bool issuccess;
        int ownernum = PluginMM.gangstorage.model.memberSize;
        // Free slots are memberSize minus the player's items already stored, e.g. 10 − 7 = 3, so a
        // fourth selection fails and the tip shows 10.
        int resultnum = ownernum - PluginMM.gangstorage.model.GetMyItemNum();
        if (resultnum >= selectnum)
        {
            issuccess = true;
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338836), ownernum), false, false);
            issuccess = false;
        }
        return issuccess;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338882))
        {
            List<object> iteminfos = m_listgo.GetSelectedDataList();
            if (iteminfos.Count == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338900)), false, false);
                return;
            }
            // The limit is checked again before sending, in case it changed after the rows were
            // selected.
            if (!additem(iteminfos.Count))
            {
                return;
            }
            List<PackGangStorage.SaleInfo> reqlist = new List<PackGangStorage.SaleInfo>();
            for (int i = 0; i < iteminfos.Count; i++)
            {
                entity.ChItemPackage iteminfo = iteminfos[i] as entity.ChItemPackage;
                PackGangStorage.SaleInfo one = new PackGangStorage.SaleInfo();
                // Package ids are cast to uint for the request fields.
                one.ch_equip_id = (uint)iteminfo.ch_equip_id;
                one.equip_id = (uint)iteminfo.equip_id;
                reqlist.Add(one);
            }
            PluginMM.gangstorage.model.SendSellItem(reqlist);
            // The panel hides right after sending, without waiting for a reply.
            Hide();
            return;
        }
        bool istargetid = !(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227240));
        if (istargetid)
        {
            return;
        }
        entity.ChItemPackage clickedinfo = mygui_ext.GetData(_cur_sender) as entity.ChItemPackage;
        PluginMM.packageControl.showItemTip(clickedinfo);
    }
}
