/*
 * Shows the treasure list for one sort category and keeps one treasure selected, whose background,
 * info and chip view are pushed to the main panel and chip logic. The constructor binds the list,
 * and InitChipCanvas must then supply the chip logic and subscribe to chip data updates before any
 * selection runs. RefreshList rebuilds on show, on a category change and on each chip update, then
 * reselects.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaowuListUILogic : UILogic
{
    private PetBaowuChipMainPanel _main_panel;
    private BaowuChipUILogic _baowuChip;
    private PetBaowuChipModel _model;
    private UnityEngine.UI.List _item_list;
    private int _currentBaowuID;
    private int _currentSortID;

    // 宝物列表绑定主界面的 baowuList 子节点 (主界面字段 _baowuList 按名绑定的节点; 绑主界面自身会抢走主界面的事件),
    // 碎片列表和数据刷新由 InitChipCanvas 接上
    public BaowuListUILogic(PetBaowuChipMainPanel parent)
    {
        _main_panel = parent;
        _model = PluginMM.petBaowuChipControl.model;
        GameObject go = parent.FindChild("baowuList", false, false);
        if (go != null)
            Bind1(go);
    }

    public void InitChipCanvas(PetBaowuChipMainPanel parent, BaowuChipUILogic chip_logic)
    {
        _main_panel = parent;
        _baowuChip = chip_logic;
        _baowuChip.InitChipData(parent);
        _model = PluginMM.petBaowuChipControl.model;
        _model.OnMyChipDataUpdate += OnChipDataUpdate;
    }

    protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<UnityEngine.UI.List>("panel/btn_list");
    }

    public int CurrentBaowuID
    {
        get
        {
            return _currentBaowuID;
        }
    }
    private void OnChipDataUpdate()
    {
        RefreshList();
    }

    /// <summary>
    /// A sort_id of 0 is ignored, so the previous category and list stay as they are.
    /// </summary>
    public void ShowBaowuList(int sort_id)
    {
        if (sort_id != 0)
        {
            _currentSortID = sort_id;
            RefreshList();
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        RefreshList();
    }

    /// <summary>
    /// Orders by descending quality: for qualities 3 and 5 the result is 5 - 3 = 2, so the
    /// quality-5 entry comes first.
    /// </summary>
    private int SortBaowuList(EquipBase e1, EquipBase e2)
    {
        return e2.quality - e1.quality;
    }

    private void RefreshList()
    {
        try
        {
            // Returns early only when the list node was not found and the panel is hidden.
            if (_item_list == null && !this.Visible)
                return;

            var baowu_chips = _model.GetBaowuChipsForBaowu(_currentSortID);

            if (baowu_chips == null)
                return;

            // A null or empty result leaves the old items and the current selection untouched.
            if (baowu_chips.Count == 0)
                return;

            baowu_chips.Sort(SortBaowuList);

            _item_list.UpdateItems(baowu_chips, OnInitBaowuItem);
            // Keeps the current treasure selected if it is still in the rebuilt list, otherwise
            // falls back to the first, highest-quality entry.
            bool find_select = false;
            foreach (EquipBase equipBase in baowu_chips)
            {
                if (_currentBaowuID == equipBase.id)
                {
                    find_select = true;
                    break;
                }
            }
            if (!find_select)
            {
                if (baowu_chips != null && baowu_chips.Count > 0)
                    OnBaoWuSelect(baowu_chips[0].id);
            }
            else
            {
                OnBaoWuSelect(_currentBaowuID);
            }
        }
        catch(Exception ex)
        {
            Log.LogError(ex.Message);
        }
    }

    /// <summary>
    /// The id must be a key of DB.EquipBaseMap, and _baowuChip must already have been set by
    /// InitChipCanvas.
    /// </summary>
    private void OnBaoWuSelect(int baowu_id)
    {
        _item_list.SelectItemByData(DB.EquipBaseMap[baowu_id]);
        _currentBaowuID = baowu_id;
        _main_panel.SetBaowuBG(_currentBaowuID);
        _main_panel.SetBaowuInfo(_currentBaowuID);
        _baowuChip.ShowBaoWu(_currentBaowuID);
    }

    private void OnInitBaowuItem(GameObject item, EquipBase equipBase)
    {
        equip_ext.SetEquipBoxUI(item, equipBase.id);
        item.SetData(equipBase);

        int chipNumber = 0;
        var chipList = _model.GetBaowuChips(equipBase.id);
        if(chipList != null)
        {
            chipNumber = chipList.Count;
        }

        // The fragment badge shows only when every required chip id is held with stack_num at
        // least the needed count; an empty requirement table leaves it shown.
        bool flag = true;
        foreach (DictionaryEntry chipKV in equipBase.need_baowu_chip_ids)
        {
            var chipID = ConvertUtils.ToInt(chipKV.Key.ToString());
            var chipNum = ConvertUtils.ToInt(chipKV.Value.ToString());
            var needFlag = chipList == null ? false : !chipList.ContainsKey(chipID) ? false : chipList[chipID].stack_num >= chipNum;
            if (needFlag == false)
            {
                flag = false;
                break;
            }
        }
        item.SetActive("Image_SuiPian", flag, true);
    }

    protected override void OnClick(string id)
    {
        // Clicks on items whose data is not an EquipBase are ignored.
        if (!(_cur_sender.GetData() is EquipBase))
        {
            return;
        }
        var m_Baowu = _cur_sender.GetData() as EquipBase;
        OnBaoWuSelect(m_Baowu.id);
    }
}
