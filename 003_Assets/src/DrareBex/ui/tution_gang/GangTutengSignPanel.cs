/*
 * Shows the sign items for the totem in curinfo and lets the player register with one of them.
 * OnShow calls updateview, which fetches the items for curinfo.type_id from the gangtuteng model,
 * sorts them and passes them to the List found in OnInit, which calls udpateitem for each row.
 * Each row's sign button carries its item through SetData. OnClick reads that item back from the
 * clicked sender, records the registered share, sends the registration and hides the panel.
 * curinfo must be assigned before the panel is shown, because every step reads it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangTutengSignPanel : MyPanel2 {

    List m_itemlist;

    public entity.GangTotem curinfo = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
protected override void OnInit() {
		m_itemlist = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232626), false, true).GetComponent<List>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
protected override void OnShow() {
		updateview();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
private void updateview() {
		if(!base.Visible) return;

        var itemlist = PluginMM.gangtuteng.model.getitemlist(curinfo.type_id);
        itemlist.Sort(sortitem);

        m_itemlist.UpdateItems(itemlist, udpateitem, 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
private int sortitem(tutengSigniteminfo infoa, tutengSigniteminfo infob) {
        var isselfa = PluginMM.gangtuteng.model.issameSignItem(curinfo, infoa);
        var isselfb = PluginMM.gangtuteng.model.issameSignItem(curinfo, infob);
        if (isselfa && !isselfb) return -1;
        if (!isselfa && isselfb) return 1;

        var ret = infob.power - infoa.power;

        return ret;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    private void udpateitem(GameObject itemGo, tutengSigniteminfo info) {
        mygui_ext.SetRawImage(mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340766), false, true), info.picid);
        mygui_ext.SetText(mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340808), false, true), info.power.ToString());

        var _imgself = mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340844), false, true);
        var _btnsign = mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340862), false, true);
        var _textneed = mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340884), false, true);

        mygui_ext.SetText(_textneed, "");
        mygui_ext.SetText(mygui_ext.FindChild(_btnsign, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), false, true),
            Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340912)));
        mygui_ext.FindChild(_btnsign, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(285858), false, true).SetActive(info.power > curinfo.fc_register_obj);

        var isself = PluginMM.gangtuteng.model.issameSignItem(curinfo, info);
        if (!isself) {
            _imgself.SetActive(false);
            _btnsign.SetActive(true);
        } else {
            // For the matching item, the self marker replaces the button once fc_register_obj
            // reaches the item's power. Otherwise the button is relabeled and the shortfall is
            // shown: power 500 with 350 registered shows 150 followed by a suffix.
            var haveenoght = curinfo.fc_register_obj >= info.power;
            if (haveenoght) {
                _imgself.SetActive(true);
                _btnsign.SetActive(false);
            } else {
                mygui_ext.SetText(mygui_ext.FindChild(_btnsign, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), false, true),
                    Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340952)));
                _imgself.SetActive(false);
                _btnsign.SetActive(true);
                mygui_ext.SetText(_textneed, (info.power - curinfo.fc_register_obj) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340992));
            }
        }

        mygui_ext.SetData(_btnsign, info);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
protected override void OnClick(string id) {
        // This compares against the same key used to find each row's sign button.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(340862)) {
            var model = mygui_ext.GetData(_cur_sender) as tutengSigniteminfo;
            // This is the share of the gang total already registered, set to 0 when the total is 0
            // so there is no division by zero. For example, 30 of 120 gives 0.25.
            PluginMM.gangtuteng.model.last_reg_value = curinfo.fc_gang_total == 0 ? 0 : (double)curinfo.fc_register_obj / (double)curinfo.fc_gang_total;
            PluginMM.gangtuteng.model.SendRegist(curinfo.type_id, model, curinfo.fc_gang_total);
            Hide();
        }
    }
}
