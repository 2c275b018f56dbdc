/*
 * A popup panel lets the player pick up to five pieces of equipment as food and passes the picks
 * back to a MojiePanel parent. ShowEatPanel stores the parent and any earlier selection before
 * Show, and OnShow then calls UpdateUI. UpdateUI fills the list with eatable equipment from
 * PluginMM.mojie, re-selects earlier picks that are still present, and refreshes the count and exp
 * texts. Each toggle click first goes through OnPreChange, which can veto it, and then through
 * OnChange, which rebuilds _sel_eat_equips_info from the list's selection. The eat button may ask
 * for confirmation, then OnConfirmEat hands the same selection list to the parent and hides the
 * panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;




using mygui2;

using entity;

namespace GamePlugins
{
    class MojieUplevEatPanel : MyPanel2
    {
        /// <summary>
        /// Equipment base data keyed by equip_id, taken from DB in OnInit; lookups here are
        /// null-checked before use.
        /// </summary>
        private SafeDictionary<int, EquipBase> _equip_base_map;
        private GameObject _obj_equip_list;
        private ToggleGroup _tgroup_equip_list;
        /// <summary>
        /// Current picks, shared by every method: UpdateUI replaces it, GetAllSelInfo clears and
        /// refills it, and OnConfirmEat passes this list object to the parent.
        /// </summary>
        private List<PetEatEquipItemData> _sel_eat_equips_info;
        private MojiePanel _parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MojieUplevEatPanel ShowEatPanel(object parant, List<PetEatEquipItemData> seleced)
        {
            MojieUplevEatPanel panel = new MojieUplevEatPanel();
            // An explicit cast, so a non-null argument that is not a MojiePanel throws
            // InvalidCastException here.
            panel._parent = (MojiePanel)parant;
            // Stored before Show so that OnShow and UpdateUI can read it.
            panel._sel_eat_equips_info = seleced;
            panel.Show();
            return panel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            _obj_equip_list = FindChild("HorizontalList/-viewport/Content", false, true);
            _tgroup_equip_list = _obj_equip_list.GetComponent<ToggleGroup>();
            _equip_base_map = DB.EquipBaseMap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            // Replaces null with an empty list so later Count and Clear calls do not fail.
            if (_sel_eat_equips_info == null) _sel_eat_equips_info = new List<PetEatEquipItemData>();
            this.UpdateUI();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHide()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(string id)
        {
            switch (id)
            {
                case "BtnEatEquip":
                    this.DoEatEquips();
                    break;
                default:
                    break;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnChange(string id)
        {
            switch (id)
            {
                case "TggEquiptItem":
                    this.OnSelectedItem();
                    break;
                default:
                    break;
            }
        }
        // 选装备: 选中栏位处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPreSelectItem(UIEventData event_data)
        {
            // 获取已选装备信息
            int sel_item_num;
            int add_exp_total;
            GetSimpleSelInfo(out sel_item_num, out add_exp_total);

            // 选满时只允许取消已选装备
            bool toggled = true;
            // Once five are held, the click goes through only if the toggle is already on, so it
            // can deselect but never add a sixth. For example, with five picked, clicking an
            // unpicked row reads isOn false and the event is canceled.
            if (sel_item_num >= 5)
            {
                toggled = (event_data.item as Toggle).isOn;
            }
            if (!toggled)
            {
                event_data.canceled = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnSelectedItem()
        {
            this.GetAllSelInfo();
            this.UpdateStatsInfoUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            // Does nothing while the panel is hidden.
            if (!Visible) return;

            var list_equips = this._obj_equip_list.GetComponent<UnityEngine.UI.List>();
            Hashtable enequips = PluginMM.mojie.GetEnEatEquips();
            List<PetEatEquipItemData> all_equips_info = PluginMM.mojie.initEquipItemData(enequips);
            // 装备列表
            list_equips.UpdateItems<PetEatEquipItemData>(all_equips_info, SetEquipItemData, 0);
            // Keeps earlier picks only if Equals matches an item in the fresh list, and stores the
            // fresh objects in their place. For example, with earlier picks A and B where B is no
            // longer eatable, only A is re-selected and stored.
            if (this._sel_eat_equips_info.Count > 0)
            {
                List<PetEatEquipItemData> new_equips_info = new List<PetEatEquipItemData>();
                for (int sel_i = 0; sel_i < this._sel_eat_equips_info.Count; sel_i++)
                {
                    PetEatEquipItemData equip_item_data = this._sel_eat_equips_info[sel_i];
                    for (int all_i = 0; all_i < all_equips_info.Count; all_i++)
                    {
                        if (!all_equips_info[all_i].Equals((object)equip_item_data)) continue;
                        new_equips_info.Add(all_equips_info[all_i]);
                        break;
                    }
                }
                for (int new_i = 0; new_i < new_equips_info.Count; new_i++)
                {
                    list_equips.SelectItemByData(new_equips_info[new_i], true, false);
                }
                this._sel_eat_equips_info = new_equips_info;
            }
            // Runs even with no earlier picks, so the texts show zero.
            this.UpdateStatsInfoUI();
        }
        // 更新选装备栏
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<PetEatEquipItemData> GetAllSelInfo()
        {
            // 重置装备信息
            this._sel_eat_equips_info.Clear();

            // 更新信息
            UnityEngine.UI.List list_equips = this._obj_equip_list.GetComponent<UnityEngine.UI.List>();
            List<object> list_sel_items = list_equips.GetSelectedDataList();
            // A null selection leaves the picks empty.
            if (list_sel_items == null) return this._sel_eat_equips_info;
            // 限制选择栏里的装备数量
            if (list_sel_items.Count > 5) list_sel_items = list_sel_items.GetRange(0, 5);
            ListUtils.ToMyList(list_sel_items, this._sel_eat_equips_info);

            return this._sel_eat_equips_info;
        }

        // 确认吃装备
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoEatEquips()
        {
            // Looks for any pick of quality 7 or higher. Picks whose base data is null are
            // skipped.
            for (int edi = 0, edn = this._sel_eat_equips_info.Count; edi < edn; edi++)
            {
                PetEatEquipItemData equip_info = this._sel_eat_equips_info[edi];
                EquipBase equip_base = this._equip_base_map[equip_info.equip_id];
                if (equip_base == null || equip_base.quality < 7) continue;
                // The first such pick opens a yes/no dialog with OnConfirmEat as the yes callback,
                // and the method returns without eating.
                CommonMessagePanel.ShowYesNo("", Lang.GetString("need_confirm_eat_diamond"), OnConfirmEat, null, "", 0);
                return;
            }
            // No high-quality pick was found, so eating goes ahead without asking.
            this.OnConfirmEat();
        }
        // 确认吃装备
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConfirmEat()
        {
            this._parent.OnSelectedFood(_sel_eat_equips_info);
            this.PlayHide();
        }
        // 装备列表项: 选中栏位处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreChange(string id)
        {
            switch (id)
            {
                case "TggEquiptItem":
                    // _cur_event_data comes from the base panel; OnPreSelectItem may set canceled
                    // on it to block the change.
                    this.OnPreSelectItem(_cur_event_data);
                    break;
                default:
                    break;
            }
        }

        // 简单获取预选装备
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetSimpleSelInfo(out int sel_item_num, out int add_exp_total)
        {
            sel_item_num = 0;
            add_exp_total = 0;

            // sel_item_num ends equal to the list count and add_exp_total is the sum of add_exp.
            // For example, picks worth 10, 20 and 30 give 3 and 60.
            for (int edi = 0, edn = this._sel_eat_equips_info.Count; edi < edn; edi++)
            {
                // 装备信息
                PetEatEquipItemData equip_info = this._sel_eat_equips_info[edi];
                sel_item_num += 1;
                add_exp_total += equip_info.add_exp;
            }
        }

        // 更新属性显示信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStatsInfoUI()
        {
            int add_exp_total = 0;
            int sel_item_num = 0;

            this.GetSimpleSelInfo(out sel_item_num, out add_exp_total);
            // 背包显示
            this.FindChild("#TxtBag/#TxtCap/#TxtCapNum", false, true).SetText(add_exp_total.ToString());
            this.FindChild("#TxtBag/#TxtUse/#TxtUseNum", false, true).SetText(sel_item_num.ToString());
        }

        // 更新装备栏位数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEquipItemData(UnityEngine.GameObject equip_item, PetEatEquipItemData item_data)
        {
            // Binds item_data to the row before the row's widgets are filled.
            equip_item.SetData(item_data);
            int equip_id = item_data.equip_id;
            int equip_num = item_data.equip_num;
            EquipBase base_equip_data = this._equip_base_map[equip_id];

            string equip_title_txt = "";
            string equip_intro_txt = "";
            if (base_equip_data != null)
            {
                equip_title_txt = base_equip_data.title;
                equip_intro_txt = base_equip_data.intro;
            }
            else
            {
                // With no base data the row gets the grade_star string as its title and an empty
                // intro, an error is logged, and the quality colour below is skipped.
                equip_title_txt = Lang.GetString("grade_star");
                Log.LogError("equip base not found: {0}", equip_id);
            }

            GameObject equip_box = mygui_ext.FindChild(equip_item, "BoxEquip", false, true);
            // Shows the equipment icon and count in the row's BoxEquip child.
            equip_ext.SetEquipBoxUI(equip_box, equip_id, equip_num, 0, 2, true, false, true, -1);
            // The row's tips come from the equipment control model, looked up with the item's
            // ch_equip_id and equip_id.
            ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id, 0ul);
            equip_box.SetTips(ch_equip);

            mygui_ext.FindChild(equip_item, "TxtEquiptName", false, true).SetText(equip_title_txt);
            if (base_equip_data != null)
            {
                equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(equip_item, "TxtEquiptName", false, true), base_equip_data.quality);
            }
            mygui_ext.FindChild(equip_item, "TxtEquiptIntro", false, true).SetText(equip_intro_txt);
            // Shows the exp this item adds when it is eaten, the same add_exp value that
            // GetSimpleSelInfo sums.
            mygui_ext.FindChild(equip_item, "LayoutEat/TxtEquiptEat", false, true).SetText(item_data.add_exp.ToString());
        }
    }
}
