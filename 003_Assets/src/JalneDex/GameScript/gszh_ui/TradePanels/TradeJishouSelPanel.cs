/*
 * Shows the items the trade control returns for one of two sorts, chosen by a toggle group, as a
 * list of bars, and lets the player open item tips or go on to the consignment panel. UpdateUI
 * rebuilds the list when the panel is shown, when the Mask toggle changes and when the package
 * model fires OnPackageUpdate. OnShow subscribes to that event and OnHide removes it, so hidden
 * panels get no refreshes. SetEquipBarData attaches each item to its bar object, and OnClick reads
 * it back from there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class TradeJishouSelPanel : mygui2.MyPanel2
{
    TradeControl _trade_ctrl;

    #region 通用
    protected override void OnInit()
    {
    }
    protected override void OnShow()
    {
        PluginMM.packageControl.model.OnPackageUpdate += OnPackageUpdate;
        UpdateUI();
    }
    protected override void OnHide()
    {
        PluginMM.packageControl.model.OnPackageUpdate -= OnPackageUpdate;
    }

    protected override void OnClick(string id)
    {
        // Matches any id starting with "Stall"; the item is read from the clicked object itself,
        // while "Sel" below reads it from the parent bar the button sits under.
        if (id.IndexOf("Stall") == 0)
        {
            var data = mygui_ext.GetData(_cur_sender) as entity.ChItemPackage;
            EquipTipsPanel.Show(data.equip_id, data);
            return;
        }
        switch (id)
        {
            case "Sel":
                {
                    var data = (mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as entity.ChItemPackage);
                    _trade_ctrl.ShowTradeJishouPanel(data);
                    break;
                }
        }
    }

    protected override void OnInitComp(string id)
    {
        if (id == "Mask")
        {
            SetActive("OWhite", false);
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "Mask")
        {
            UpdateUI();
        }
    }
    #endregion

    void OnPackageUpdate()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        // Guards calls that arrive while the panel is hidden, such as a change event.
        if (Visible == false)
            return;

        // The "Jishou" toggle gives sort 1; no selection or any other toggle gives sort 2.
        var g = FindChild<UnityEngine.UI.ToggleGroup>("Array/Mask", false, true).GetFirstSelected();
        var base_sort = 2;
        if (g != null)
        {
            if (g.name == "Jishou")
            {
                base_sort = 1;
            }
        }
        var list = _trade_ctrl.GetEnTradeEquipsByBaseSort(base_sort);
        var o_bar_root = FindChild("Bar", false, true);

        UnityEngine.UI.List list_bar = null;
        if (list.Count == 0)
        {
            // Hides every child of Bar and then shows only the "Null" placeholder; returning here
            // leaves the List's old items untouched but hidden.
            mygui_ext.SetChildsActive(o_bar_root, false);
            mygui_ext.FindChild(o_bar_root, "Null", false, true).SetActive(true);
            return;
        }
        else
        {
            // This also re-enables "Null", so it has to be switched off again afterwards.
            mygui_ext.SetChildsActive(o_bar_root, true);
            mygui_ext.FindChild(o_bar_root, "Null", false, true).SetActive(false);
        }
        list_bar = mygui_ext.FindChild<UnityEngine.UI.List>(o_bar_root, "List", false, true);
        list_bar.UpdateItems<entity.ChItemPackage>(list, SetEquipBarData);
    }

    void SetEquipBarData(GameObject go_bar, entity.ChItemPackage bar_data)
    {
        // Stores the item on the bar so OnClick can read it back from the clicked bar or its child
        // button.
        mygui_ext.SetData(go_bar, bar_data);
        var equip = DB.EquipBaseMap[bar_data.equip_id];
        #region bar中的按钮
        //装备图标
        equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(go_bar, "Equip", false, true), bar_data.equip_id, bar_data.stack_num, 0,2, true);
        //装备名字
        equip_ext.SetEquipTitle(mygui_ext.FindChild(go_bar, "Name", false, true), equip);
        //简介按钮
        mygui_ext.SetText(mygui_ext.FindChild(go_bar, "Describe", false, true), equip.intro);
        #endregion
    }
}
