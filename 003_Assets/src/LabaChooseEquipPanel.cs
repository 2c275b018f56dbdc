/*
 * Lets the player pick exactly four roulette equipment entries from the laba model's roulette data
 * and submits them through BoxChoose. OnShow checks the kept selection, rebuilds the list through
 * OnInitItem and refreshes the names text and confirm button through UpdateName. Long touches on
 * an item add it to or remove it from _choose_ids, refusing entries above the role's level and any
 * fifth pick, and set that item's check mark directly. _choose_ids is not reset on hide, so a
 * selection survives between shows.
 */
using entity;
using mygui2;
using PackLaba;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LabaChooseEquipPanel : MyPanel2
{
    private LabaModel _model;
    /// <summary>
    /// Ids of the chosen roulette entries, in the order they were picked; this order decides the
    /// names text and the list passed to BoxChoose.
    /// </summary>
    private List<int> _choose_ids = new List<int>();

    protected override void OnInit()
    {
        base.OnInit();
        _depth = 3000;

        _model = PluginMM.laba.model;
        
    }

    protected override void OnShow()
    {
        roulette_info laba_data = _model.LabaInfo.roulette;

        SetText("txt_remind", Lang.GetString("laba_reward_remind", laba_data.times));
        var equip_sender = FindChild<List>("equip_sender");

        // Counts how many chosen ids still appear in the current roulette entries.
        int i = 0;
        foreach (var eq in laba_data.all_equips)
        {
            if (_choose_ids.Contains(eq.id))
            {
                ++i;
            }
        }

        // The kept selection survives only if every chosen id is still listed and there are at
        // most four. For example, with {2, 5} chosen and entry 5 gone, i is 1, not 2, so the
        // selection is cleared.
        bool can_ok = i == _choose_ids.Count && _choose_ids.Count <= 4;
        if (!can_ok)
        {
            _choose_ids.Clear();
        }

        equip_sender.UpdateItems(laba_data.all_equips, OnInitItem);
        UpdateName();
    }

    private void OnInitItem(GameObject item, roulette_equip info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.equip_num, 0, 2, true, false, false, -1);

        // Reached when the role's level is at least the entry's level, which blanks the level text
        // and hides the lock visuals. A level 30 entry for a lower-level role instead shows "Lv30"
        // with the lock.
        bool show_lock = info.level <= PluginMM.role.model.role.level;
        if (show_lock)
        {
            mygui_ext.SetText(item, "txt_num", "");
        }
        else
        {
            mygui_ext.SetText(item, "txt_num", "Lv" + info.level);
        }

        if (show_lock)
        {
            mygui_ext.SetActive(item, "lock_bg", false);
            mygui_ext.SetActive(item, "lock_icon", false);
        }
        else
        {
            mygui_ext.SetActive(item, "lock_bg", true);
            mygui_ext.SetActive(item, "lock_icon", true);
        }

        // Attaches the entry to the item so OnClick can read it back on a long touch.
        mygui_ext.SetData(item, info);
        mygui_ext.SetActive(item, "check_mark", _choose_ids.Contains(info.id), true);
    }

    protected override void OnHide()
    {

    }

    private void UpdateUI()
    {

    }

    private void UpdateName()
    {
        string names = "";
        roulette_info info = _model.LabaInfo.roulette;
        foreach (var id in _choose_ids)
        {
            foreach (var eq in info.all_equips)
            {
                if (eq.id == id)
                {
                    // Each title is followed by "|", so two picks give "A|B|".
                    names += DB.EquipBaseMap[eq.equip_id].title+"|";
                    break;
                }
            }
        }

        SetText("txt_show", names);

        var btn = this.FindChild<Button>("btn_ok");
        // The confirm button is grayed and disabled unless exactly four entries are chosen.
        ugui_ext.SetGrayAll(btn.gameObject, _choose_ids.Count != 4, true);
        btn.interactable = _choose_ids.Count == 4;
    }

    protected override void OnClick(string id)
    {
        if( id == "btn_ok")
        {
            bool can_rope = _choose_ids.Count == 4;
            if (can_rope)
            {
                _model.BoxChoose(_choose_ids);
                Hide();
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("laba_select_equip_need"));
            }
        }
        else if(id.StartsWith("long_touch_item_"))
        {
            // Reads back the entry that OnInitItem attached to the touched item.
            roulette_equip info =  mygui_ext.GetData(_cur_sender) as roulette_equip;
            bool can_rope = info.level <= PluginMM.role.model.role.level;
            if (!can_rope)
            {
                return;
            }

            if (!_choose_ids.Contains(info.id))
            {
                // A fifth pick is refused with a tip; the player must unpick an entry first.
                if (_choose_ids.Count >= 4)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("laba_equip_level_need"));
                    return;
                }

                _choose_ids.Add(info.id);

                var lst = this.FindChild<List>("equip_sender");
                // The list item is found at position id minus one, so the entry with id 3 maps to
                // the third item.
                var item = lst.GetItem(info.id - 1);
                mygui_ext.SetActive(item, "check_mark", true);
            }
            else
            {
                _choose_ids.Remove(info.id);

                var lst = this.FindChild<List>("equip_sender");
                var item = lst.GetItem(info.id - 1);
                mygui_ext.SetActive(item, "check_mark", false);
            }

            UpdateName();
        }

    }
}
