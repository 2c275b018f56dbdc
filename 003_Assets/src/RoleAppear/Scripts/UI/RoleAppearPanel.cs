/*
 * Handles selecting an item in the role appearance panel, in either the zongji or the weapon list.
 * Both handlers show the help button only for equips whose function_value2 contains "weapon3",
 * sync the right toggle and item list to the chosen id, set the title, and set up Button_5 and the
 * "complete" markers. OnSelectZongji decides whether the item is locked, then passes the record,
 * or null, to ShowZongji. OnSelectWeapon builds a RoleAppearData from the current role with the
 * chosen weapon, sends it to the role room preview, and fills the effect section when function 92
 * is open. Both handlers end with UpdateTujian when they run to the end.
 */
using System;
using UnityEngine;
using entity;
using mygui2;
using UnityEngine.UI;

public partial class RoleAppearPanel : UILogic
{
    void OnSelectZongji(int weapon_id)
    {
        // The help button stays hidden for ids of 0 or below, for a null function_value2, and for
        // any value without "weapon3".
        bool hide_help = true;

        if (weapon_id > 0)
        {
            if (DB.EquipBaseMap[weapon_id].function_value2 != null)
            {
                hide_help = !DB.EquipBaseMap[weapon_id].function_value2.Contains("weapon3");
            }
        }

        if (hide_help)
        {
            _btn_help.SetActive(false);
        }
        else
        {
            _btn_help.SetActive(true);
            mygui_ext.SetData(_btn_help, DB.EquipBaseMap[weapon_id]);
        }

        SetActive("complete_1", false);

        EquipBase weapon_data = null;

        if (weapon_id > 0)
        {
            weapon_data = DB.EquipBaseMap[weapon_id];
            // Toggle items are matched by the id as a decimal string, so 1203 selects "1203".
            _right_toggle.SelectItemById(string.Format("{0}", weapon_id));
            _item_list.MoveToItem(weapon_data, true, true);
            SetText("Text_title", weapon_data.title);

            Button button = FindChild<Button>("Button_5", false, true);
            button.gameObject.SetActive(true);
            SetActive("complete_2", false);
            mygui_ext.SetText(button.gameObject, "Text", Lang.GetString(OutputLanguage.G_bag_203));

            button.interactable = true;
            ugui_ext.SetGrayAll(button.gameObject, false, true, false);

            // The currently worn zongji keeps an enabled button but swaps its label to the G_ui_75
            // text.
            if (weapon_id == PluginMM.mainRole.model.CurrentAppear.zongji)
            {
                mygui_ext.SetText(button.gameObject, "Text", Lang.GetString(OutputLanguage.G_ui_75));
            }

            int equip_id = 0;
            // Reads bar 16, slot 0; equip_id stays 0 when that bar has no item.
            ChItemBar equip_bar = PluginMM.equipBarControl.model.GetItemBar(16, 0);
            if (equip_bar != null)
            {
                equip_id = equip_bar.equip_id;
            }

            // An item is locked only when all three checks fail. For example, with id 500, not in
            // ZongjiList, current zongji 300 and equip_id 0, it is locked: Button_5 hides and
            // complete_2 shows.
            bool is_locked = !PluginMM.role_appear.model.ZongjiList.Contains(weapon_id)
                && weapon_id != PluginMM.mainRole.model.CurrentAppear.zongji
                && weapon_id != equip_id;

            if (is_locked)
            {
                button.gameObject.SetActive(false);
                SetActive("complete_2", true);
            }
            else
            {
                button.gameObject.SetActive(true);
                SetActive("complete_2", false);
            }

            GameObject mark = FindChild("Image_mark", false, true);
            mark.SetActive(false);
        }
        else
        {
            // For ids of 0 or below, weapon_data stays null and is passed to ShowZongji as null.
            SetActive("Button_5", false);
            SetActive("complete_2", false);
        }

        ShowZongji(weapon_data);
        SetActive("Text_tianfu_2", false);
        UpdateTujian();
    }

    void OnSelectWeapon(int weapon_id)
    {
        bool hide_help = true;

        // The HasKey check keeps the help button hidden for an id that has no equip record.
        if (weapon_id > 0 && DB.EquipBaseMap.HasKey(weapon_id))
        {
            if (DB.EquipBaseMap[weapon_id].function_value2 != null)
            {
                hide_help = !DB.EquipBaseMap[weapon_id].function_value2.Contains("weapon3");
            }
        }

        if (hide_help)
        {
            _btn_help.SetActive(false);
        }
        else
        {
            _btn_help.SetActive(true);
            mygui_ext.SetData(_btn_help, DB.EquipBaseMap[weapon_id]);
        }

        // UpdateSuitItem runs before the HasKey return, so it is called for unknown ids too.
        UpdateSuitItem(weapon_id, 2);
        SetActive("complete_1", false);

        // An unknown id stops here and leaves the title, button and preview as they were.
        if (!DB.EquipBaseMap.HasKey(weapon_id))
        {
            return;
        }

        var weapon_data = DB.EquipBaseMap[weapon_id];
        _right_toggle.SelectItemById(string.Format("{0}", weapon_id));
        _item_list.MoveToItem(weapon_data, true, true);

        SetText("Text_title", weapon_data.title);

        Button button = FindChild<Button>("Button_5", false, true);
        button.gameObject.SetActive(true);
        SetActive("complete_2", false);

        // The weapon already worn gets a grayed, disabled button, and any other weapon gets an
        // active one.
        if (weapon_id != PluginMM.mainRole.model.CurrentAppear.weaponid)
        {
            button.interactable = true;
            ugui_ext.SetGrayAll(button.gameObject, false, true, false);
        }
        else
        {
            button.interactable = false;
            ugui_ext.SetGrayAll(button.gameObject, true, true, false);
        }

        GameObject mark = FindChild("Image_mark", false, true);
        // Only equips with equip_sort_id 1016 show the mark, using the "mark_weapon" sprite.
        if (weapon_data.equip_sort_id != 1016)
        {
            mark.SetActive(false);
        }
        else
        {
            mark.SetActive(true);
            mygui_ext.SetSprite(mark, "mark_weapon");
        }

        Character role = PluginMM.role.model.role;
        // Without a role the method returns before the preview, the effect section and
        // UpdateTujian.
        if (role == null)
        {
            return;
        }

        ulong gcid = role.gcid;
        ObjData role_data = PluginMM.mainRole.GetMainRoleData();

        // The preview combines gender and prof from the role, the wing figure only while it is
        // shown, the selected weapon, and per-gcid avatar, hair and cloth values.
        RoleAppearData appear_data = new RoleAppearData();
        appear_data.gender = (byte)role.gender;
        appear_data.prof = (byte)role.prof;

        if (PluginMM.wing.model.RoleWingInfo.is_show)
        {
            appear_data.wing_equip_id = PluginMM.wing.model.RoleWingInfo.figure;
        }

        appear_data.weaponid = weapon_id;
        appear_data.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(gcid);
        appear_data.partical_expire = PluginMM.role_appear.model.BodyParticalExpire;
        appear_data.weapon_expire = PluginMM.role_appear.model.WeaponParticalExpire;
        appear_data.hair_color = PluginMM.other_role.model.GetHairColor(gcid);
        appear_data.hairstyle = PluginMM.other_role.model.GetHairStyle(gcid);
        appear_data.cloth_color = PluginMM.other_role.model.GetClothColor(gcid);

        int shenbing_id = 0;
        // shenbing_id falls back to 0 when the main role data or its appear data is missing.
        if (role_data != null && role_data.appear != null)
        {
            RoleAppearData role_appear = role_data.appear as RoleAppearData;
            shenbing_id = role_appear.shenbing_id;
        }
        appear_data.shenbing_id = shenbing_id;

        bool is_trial = false;
        // In preview mode an expired weapon effect is given a trial. With expire 0 and server time
        // 5000, 0 <= 5000, so the preview gets int.MaxValue and is_trial is set.
        if (appear_data.weapon_expire <= TimeUtils.GetServerTimeSec() && _is_preview)
        {
            appear_data.weapon_expire = int.MaxValue;
            is_trial = true;
        }

        _role_room.SetAppearData(appear_data);

        UpdateCamera();

        if (PluginMM.func_open.IsFuncOpen(92))
        {
            SetActive("Text_tianfu_2", true);
            SetActive("Slider", false);
            SetActive("Text_not_active", true);

            GameObject effect_img = FindChild("Image_effect", false, true);
            mygui_ext.SetRawImage(effect_img, DB.QihunBaseMap[1].source_pic.ToString());

            // Reads the model's expiry, not appear_data's, so the trial override does not change
            // the gray state below.
            int weapon_partical_expire = PluginMM.role_appear.model.WeaponParticalExpire;

            // Server milliseconds divided by 1000 gives seconds: 5,000,500 ms becomes 5000.
            if (weapon_partical_expire > TimeUtils.GetServerTimeMs() / 1000L)
            {
                ugui_ext.SetGrayAll(effect_img, false, true, false);
                SetText("Text_not_active", null);
            }
            else
            {
                ugui_ext.SetGrayAll(effect_img, true, true, false);

                // An inactive effect shows the Slider during a trial, the G_ui_93 text for a past
                // non-zero expiry, or the inactive string when the expiry is 0.
                if (is_trial)
                {
                    SetActive("Slider", true);
                    SetActive("Text_not_active", false);
                }
                else if (weapon_partical_expire != 0)
                {
                    SetText("Text_not_active", Lang.GetString(OutputLanguage.G_ui_93));
                }
                else
                {
                    SetText("Text_not_active", Lang.GetString("ui_weapon_effect_inactive"));
                }
            }

            if (PluginMM.role_appear.NeedWuqiRedDot())
            {
                // The red dot is drawn at offset -14, -14, and is removed whenever NeedWuqiRedDot
                // is false.
                AddFlag("role_appear_change", FlagType.RedDot, null, false, -14f, -14f);
            }
            else
            {
                RemoveFlag("role_appear_change");
            }
        }
        else
        {
            SetActive("Text_tianfu_2", false);
        }

        UpdateTujian();
    }
}
