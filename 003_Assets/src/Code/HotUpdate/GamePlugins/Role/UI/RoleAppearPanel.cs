using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public partial class RoleAppearPanel : UILogic
{
    /// <summary>
    /// Refreshes the panel for a chosen wing figure by syncing the toggle, list and title, setting
    /// the expiry label and the action button, then rebuilding the 3D preview from the role's
    /// current look with this wing applied.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnSelectWing(int wing_id)
    {
        // Both named elements are hidden here, whereas OnSelectShenbing shows the second one, so
        // switching tabs flips its visibility.
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520120), false);
        base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519884), false);
        UpdateSuitItem(wing_id, 4);

        if (DB.WingFigureMap.HasKey(wing_id))
        {
            ChWingFigureBase baseInfo = DB.WingFigureMap[wing_id];
            // The id is run through the same format string that OnInitZongjiItem uses for item
            // names, so the selection matches an item whose name was built that way.
            _right_toggle.SelectItemById(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442120), wing_id));
            _item_list.MoveToItem((object)baseInfo, true, true);
            base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(506782), baseInfo.name);

            Button btn = base.FindChild<Button>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), false, true);
            btn.gameObject.SetActive(true);
            mygui_ext.SetText(btn.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(309576)));
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), false);

            // Set only when a nonzero expiry time has already passed, and it overrides ownership
            // below.
            bool expired = false;
            int expireSecond = PluginMM.wing.model.getWingExpTime(wing_id, PluginMM.role.model.role.gcid);
            // An expiry time of zero means the wing does not expire, so no countdown label is
            // shown.
            if (expireSecond == 0)
            {
                _expire.SetActive(false);
            }
            else
            {
                _expire.SetActive(true);
                int remainSecond = expireSecond - TimeUtils.GetServerTimeSec();
                if (remainSecond > 0)
                {
                    // Up to one day left is shown in hours, rounded up: 5000 seconds gives
                    // 5000/3600 ≈ 1.39, shown as 2, and exactly 86400 gives 24.
                    if (remainSecond <= 86400)
                    {
                        int remainHour = Mathf.CeilToInt(remainSecond / 3600f);
                        mygui_ext.SetText(_expire, string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(436396), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520290), remainHour)));
                    }
                    else
                    {
                        // Beyond a day it is shown in whole days, rounded up, so 90000 seconds
                        // gives about 1.04, shown as 2.
                        int remainDay = Mathf.CeilToInt(remainSecond / 86400f);
                        mygui_ext.SetText(_expire, string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(436396), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(436374), remainDay)));
                    }
                }
                else
                {
                    expired = true;
                    _expire.SetActive(false);
                }
            }

            // The wing counts as current only when it is the equipped figure and wings are set to
            // show.
            bool isCurrent = wing_id == PluginMM.wing.model.RoleWingInfo.figure && PluginMM.wing.model.RoleWingInfo.is_show;
            // Button state is reset to clickable and not gray on each selection before the
            // current-wing check changes its label.
            btn.interactable = true;
            UnityEngine.ugui_ext.SetGrayAll(btn.gameObject, false, true, false);
            if (isCurrent)
            {
                mygui_ext.SetText(btn.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520314)));
            }

            List<int> wingfigure = PluginMM.wing.model.figure_list;
            // A null figure list counts every wing as owned. Otherwise the wing must be in the
            // list and not expired. When not owned, the button is hidden and the other named
            // element is shown.
            bool owned = !expired && (wingfigure == null || wingfigure.Contains(wing_id));
            if (owned)
            {
                btn.gameObject.SetActive(true);
                SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), false);
            }
            else
            {
                btn.gameObject.SetActive(false);
                SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), true);
            }
        }

        // Id zero hides the button and that element even if the figure table has an entry for it.
        if (wing_id == 0)
        {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), false);
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), false);
        }

        Character role = PluginMM.role.model.role;
        ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
        // Without a role the preview is left as it was, although the list and labels above are
        // already updated.
        if (role == null)
        {
            return;
        }

        ulong gcid = role.gcid;
        RoleAppearData appeardata = new RoleAppearData();
        appeardata.gender = (byte)role.gender;
        appeardata.prof = (byte)role.prof;
        // When wings are hidden, the preview gets wing 0, so the chosen wing only appears if
        // showing is on.
        appeardata.wing_equip_id = PluginMM.wing.model.RoleWingInfo.is_show ? wing_id : 0;
        appeardata.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
        appeardata.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(gcid);
        appeardata.partical_expire = PluginMM.role_appear.model.BodyParticalExpire;
        appeardata.weapon_expire = PluginMM.role_appear.model.WeaponParticalExpire;
        appeardata.hair_color = PluginMM.other_role.model.GetHairColor(gcid);
        appeardata.hairstyle = PluginMM.other_role.model.GetHairStyle(gcid);
        appeardata.cloth_color = PluginMM.other_role.model.GetClothColor(gcid);

        // The currently worn shenbing is copied from the main role's appear data so the preview
        // keeps it. It stays 0 when that data or its appear field is missing.
        int shenbing_id = 0;
        if (mainRoleData != null && mainRoleData.appear != null)
        {
            RoleAppearData currentAppear = mainRoleData.appear as RoleAppearData;
            shenbing_id = currentAppear.shenbing_id;
        }
        appeardata.shenbing_id = shenbing_id;

        _role_room.SetAppearData(appeardata);
        UpdateCamera();
        UpdateTujian();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnSelectShenbing(int shenbing_id)
    {
        // The order of these checks matters: ids at or below zero stop the lookups, and a null
        // function_value2 is caught before Contains is called.
        bool hide_help = shenbing_id <= 0
            || DB.EquipBaseMap[shenbing_id].function_value2 == null
            || !DB.EquipBaseMap[shenbing_id].function_value2.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520100));
        if (hide_help)
        {
            _btn_help.SetActive(false);
        }
        else
        {
            _btn_help.SetActive(true);
            // The equip entry is attached to the help button as its data.
            mygui_ext.SetData(_btn_help, DB.EquipBaseMap[shenbing_id]);
        }

        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520120), false);
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519884), true);

        // Zero is logged and the method returns after the help button and panel toggles have
        // already been changed.
        if (shenbing_id == 0)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442028), new object[0]);
            return;
        }

        EquipBase equip_base = DB.EquipBaseMap[shenbing_id];
        _right_toggle.SelectItemById(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442120), shenbing_id));
        _item_list.MoveToItem((object)equip_base, true, true);
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(506782), equip_base.title);

        int equip_id = 0;
        // The equip id stays 0 when the bar is missing or holds no equipment.
        ChItemBar item_bar = PluginMM.equipBarControl.model.GetItemBar(14, 0ul);
        if (item_bar != null && item_bar.equip_id > 0)
        {
            equip_id = item_bar.equip_id;
        }

        Button enhance_btn = base.FindChild<Button>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), false, true);
        enhance_btn.gameObject.SetActive(true);
        mygui_ext.SetText(enhance_btn.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(309576)));
        UnityEngine.ugui_ext.SetGrayAll(enhance_btn.gameObject, false, true, false);
        enhance_btn.interactable = true;
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), false);

        int shenbing_id_on_qianghua = 0;
        ObjData mr = PluginMM.mainRole.GetMainRoleData();
        if (mr != null)
        {
            RoleAppearData appear_data = mr.appear as RoleAppearData;
            shenbing_id_on_qianghua = appear_data.shenbing_id;
        }

        // The label switches when the selected shenbing is the one in the main role's appear data.
        if (shenbing_id_on_qianghua == shenbing_id)
        {
            mygui_ext.SetText(enhance_btn.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520314)));
        }

        List<int> shenbing_ids = PluginMM.shenbing.GetShenbingBaseEquipIds(PluginMM.role.model.role.prof);
        // Compares positions in the profession's ordered id list. With the list [a,b,c] and b
        // equipped, index 1, selecting a (0) passes but selecting c (2) fails. If the equipped id
        // is not in the list, IndexOf gives -1, so any listed id fails.
        bool enhanced = shenbing_ids.IndexOf(shenbing_id) <= shenbing_ids.IndexOf(equip_id);
        if (enhanced)
        {
            enhance_btn.gameObject.SetActive(true);
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), false);
        }
        else
        {
            enhance_btn.gameObject.SetActive(false);
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520186), true);
        }

        // The preview shows an item model, not the whole role, unlike OnSelectWing.
        ItemAppearData item_appear_data = new ItemAppearData();
        int res_id = 0;
        int ani_type = 0;
        bool effected = EquipUtils.GetShenbingBianxingInfo(equip_base.id, out res_id, out ani_type);
        item_appear_data.res_id = res_id;
        if (!effected)
        {
            // When no effect info is found, the particle id is derived from the resource id, so 35
            // gives 3501.
            item_appear_data.partical_id = res_id * 100 + 1;
        }
        _role_room.SetAppearData(item_appear_data);
        UpdateCamera();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnInitZongjiItem(GameObject item, EquipBase wbase)
    {
        mygui_ext.SetSprite(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221520), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275110));
        mygui_ext.SetSprite(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221520), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275110));
        // Naming the item with the shared format lets SelectItemById find it by id.
        item.name = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442120), wbase.id);
        mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442140), false, true).SetActive(false);
        mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true).SetActive(true);
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true), wbase.pic_id.ToString());
        mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343780), false, true).SetActive(false);

        // The marker is shown only for the entry that matches the main role's current zongji.
        bool is_current = wbase.id == PluginMM.mainRole.model.CurrentAppear.zongji;
        mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442164), false, true).SetActive(is_current);
        // The entry is bound to the item, presumably so that MoveToItem can find the item by this
        // object.
        mygui_ext.SetData(item, wbase);
    }
}
