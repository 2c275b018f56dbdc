/*
 * Shows a pickable list of sprite equipment from the player's package whose spirit sort matches
 * sprite_sort_id, and reports the chosen one to OnSelSpriteEvent subscribers. Callers set
 * sprite_sort_id, bar_id and gcid before showing, because OnShow rebuilds the list from them.
 * UpdateUI marks each candidate with IsEffectFull results for the formation, sorts the candidates
 * with ItemDataCmp, and binds each row through SetEquipItemData. A click on a row's cell_bg reads
 * that row's CLItemData back in OnClick.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

partial class PetSpriteSelPanel : MyPanel2
{
    public int sprite_sort_id;
    public int bar_id;
    public UInt64 gcid;
    /// <summary>
    /// Holds the same map as DB.EquipBaseMap, taken when the panel object is created; all quality
    /// and title lookups below index it by equip_id.
    /// </summary>
    SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;
    /// <summary>
    /// Raised with the chosen ChEquip just before the panel hides.
    /// </summary>
    public event Action<ChEquip> OnSelSpriteEvent;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == "cell_bg")
        {
            var data = mygui_ext.GetData(_cur_sender) as CLItemData;
            // A row with is_full_one still allows the pick, but asks for confirmation first; onYes
            // then raises the same event and hides the panel as the direct path below does.
            if (data.is_full_one)
            {
                var equip_base = DB.EquipBaseMap[data.ch_equip.equip_id];
                string desc = "";
                string tips = Lang.GetString("PET_SPIRIT_USE_OTHER_SCRIPT", data.full_key, equip_base.title);
                Action onYes = () =>
                {
                    if (OnSelSpriteEvent != null)
                    {
                        OnSelSpriteEvent(data.ch_equip);
                    }
                    PlayHide();
                };
                CommonMessagePanel.ShowYesNo(desc, tips, onYes, null, "");
                return;
            }

            if (OnSelSpriteEvent != null)
            {
                OnSelSpriteEvent(data.ch_equip);
            }
            PlayHide();
        }
    }

    /// <summary>
    /// Orders rows for the list. Rows that are not full come first, then rows that are not
    /// full_one, then higher quality, then higher fight capacity of the spirit attributes. For
    /// example, if a is not full and b is full, the result is -1, so a sorts ahead of b. Equal rows
    /// return 0.
    /// </summary>
    int ItemDataCmp(CLItemData a, CLItemData b)
    {
        if (a.is_full != b.is_full)
        {
            return a.is_full ? 1 : -1;
        }
        if (a.is_full_one != b.is_full_one)
        {
            return a.is_full_one ? 1 : -1;
        }
        EquipBase a_base = this.EquipBaseMap[a.ch_equip.equip_id];
        EquipBase b_base = this.EquipBaseMap[b.ch_equip.equip_id];
        //品质
        if (a_base.quality != b_base.quality)
        {
            // Higher quality sorts earlier, e.g. quality 5 against 3 gives -1.
            return (a_base.quality > b_base.quality) ? -1 : 1;
        }
        int a_power = EntityUtils.CalcFightCapacity<EquipAttrEffect>(0, a.ch_equip.spirit.m);
        int b_power = EntityUtils.CalcFightCapacity<EquipAttrEffect>(0, b.ch_equip.spirit.m);
        if (a_power != b_power)
        {
            return (a_power > b_power) ? -1 : 1;
        }
        return 0;
    }

    void UpdateUI()
    {
        List<CLItemData> data;
        if (!Visible)
        {
            return;
        }
        else
        {
            data = new List<CLItemData>();
            PetSpriteGuardControl ctrl = PluginMM.pet_sprite_guard;
            EquipModel ctrl_equip = PluginMM.equipControl.model;
            var pack_map = PluginMM.packageControl.model.packageDic;
            var zf = PluginMM.pet_sprite_guard.model.GetSpriteGuardZhenfa(this.bar_id, this.gcid);
            // Sort id 2 takes the formation's ay_lv; every other sort id takes gm_lv.
            int level = (this.sprite_sort_id == 2) ? zf.ay_lv : zf.gm_lv;
            SpiritUpgradeBase sp_base = PetStrongUtils.GetSpiritUpgradeBase(level, this.sprite_sort_id);
            foreach (int key in pack_map.Keys)
            {
                var info = pack_map[key];
                // Only stacked equipment entries are considered; other package entries are
                // skipped.
                if (info.equip_id > 0 && info.stack_num > 0)
                {
                    EquipBase eqp = this.EquipBaseMap[info.equip_id];
                    if (eqp.spirit_sort_id == this.sprite_sort_id && EquipUtils.IsSprite(eqp.equip_sort_id))
                    {
                        ChEquip equip = ctrl_equip.GetEquipInfo(info.ch_equip_id, info.equip_id, 0UL);
                        // The row is added only when GetEquipInfo returns an equipment with a
                        // positive id.
                        if (equip.id > 0)
                        {
                            string full_key = "";
                            bool isFullOne = false;
                            var is_full = ctrl.IsEffectFull(zf, sp_base, equip, out full_key, out isFullOne);
                            data.Add(new CLItemData(is_full, full_key, equip, isFullOne));
                        }
                    }
                }
            }
            data.Sort(ItemDataCmp);
        }
        mygui_ext.SetText(base.FindChild("desc_txt"), Lang.GetString("PET_SPIRIT_SEL_TIPS"));
        base.FindChild<List>("equip_list").UpdateItems<CLItemData>(data, SetEquipItemData);
    }

    private void SetEquipItemData(GameObject go_item, CLItemData item_data)
    {
        var equip = item_data.ch_equip;
        var equip_base = EquipBaseMap[equip.equip_id];
        mygui_ext.FindChild(go_item, "title_txt").SetText(equip_base.title);
        equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(go_item, "title_txt"), equip_base.quality);
        var def_box = mygui_ext.FindChild(go_item, "def_box");
        equip_ext.SetEquipBoxUI(def_box, (int)equip.equip_id, 1, 0, 2, true, false, true, -1);
        mygui_ext.SetTips(def_box, equip);
        var img_icon = mygui_ext.FindChild(go_item, "cell_bg");
        mygui_ext.SetData(img_icon, item_data);
        // Full rows cannot be clicked, so OnClick only ever receives rows that are not full.
        img_icon.GetComponent<Button>().interactable = !item_data.is_full;
        var list = EquipUtils.FormatEffectStr(equip.spirit.m, ",", true, false, true);
        // Turns the yellow highlight colour in the effect text to black before the lines are
        // joined.
        var effect_txt = string.Join("\n", list.ToArray()).Replace("<color=yellow>", "<color=black>");
        mygui_ext.FindChild(go_item, "effect_txt").SetText(effect_txt);
        UnityEngine.ugui_ext.SetGray(img_icon.GetComponent<Image>(), item_data.is_full);
        // The tips line is filled only for full_one rows and is blank otherwise.
        string tips_txt = item_data.is_full_one ? Lang.GetString("PET_SPIRIT_FULL_TIPS", item_data.full_key) : "";
        mygui_ext.FindChild(go_item, "tips_txt").SetText(tips_txt);
    }

    partial class CLItemData
    {
        public bool is_full;
        public ChEquip ch_equip;
        public string full_key;
        public bool is_full_one;
    }
}
