/*
 * Sets up one entry in the role appearance panel for a weapon or a clothing piece. Each method
 * picks the frame sprite from the item's sort id, names the object after the item id and shows its
 * icon. It marks the entry when the item is the one currently worn and attaches the item data. It
 * then finds the avatar suit that uses the item for the role's profession and asks role_appear for
 * the suit's stage count. The "dress" child is shown only when the player's record for that suit
 * lacks stage 2 or 4 in fetcheds and the suit reaches that stage.
 */
using System;

using entity;

using UnityEngine;

public partial class RoleAppearPanel : mygui2.UILogic
{
    void OnInitWeaponItem(GameObject item, entity.EquipBase wbase)
    {
        int avatarsuitId = 0;
        bool isActive = false;
        int suittype = 0, fetchedcount = 0, nextstage = 0, status = 0, signstone = 0;

        if (wbase.equip_sort_id == 1016)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "isequip"), "common_green0");
        }
        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "isequip"), "common_green1");
        }

        item.name = string.Format("{0}", wbase.id);
        mygui_ext.FindChild(item, "unknown_node", false).SetActive(false);
        mygui_ext.FindChild(item, "bg/icon").SetActive(true);
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/icon"), wbase.pic_id.ToString());

        // The symbol is shown only for the weapon id stored in the main role's current appearance.
        if (wbase.id == PluginMM.mainRole.model.CurrentAppear.weaponid)
        {
            mygui_ext.FindChild(item, "symbol").SetActive(true);
        }
        else
        {
            mygui_ext.FindChild(item, "symbol",false).SetActive(false);
        }

        mygui_ext.SetData(item, wbase);
        // Hidden here first, so every early return below leaves the marker off.
        mygui_ext.FindChild(item, "dress",false).SetActive(false);

        // A suit row's huanwu is indexed by profession minus one, so profession 1 reads index 0.
        // The first row whose entry equals this weapon's id gives the suit id.
        for (int n = 0; n < DB.AvatarSuitBaseList.Count; n++)
        {
            int huanwuId = int.Parse(DB.AvatarSuitBaseList[n].huanwu[PluginMM.role.model.role.prof - 1].ToString());
            if (huanwuId == wbase.id)
            {
                avatarsuitId = DB.AvatarSuitBaseList[n].id;
                break;
            }
        }

        // Zero means no suit row uses this weapon.
        if (avatarsuitId == 0) return;

        // Only the returned stage count is used; the out values are not read afterwards.
        suittype = PluginMM.role_appear.GetAvatarSuitCount(avatarsuitId, out fetchedcount, out nextstage, out status, out signstone);

        // A suit with one stage or fewer, or a missing player suit list, never shows the marker.
        if (suittype <= 1 || null == PluginMM.role_appear.model.avata_suit_list) return;

        for (int curId = 0; curId < PluginMM.role_appear.model.avata_suit_list.Count; curId++)
        {
            if (PluginMM.role_appear.model.avata_suit_list[curId].id != avatarsuitId) continue;

            // A record is skipped when every stage the suit reaches among 2 and 4 is already in
            // fetcheds. For example, with suittype 3 and fetcheds holding 2, the test is true &&
            // (3 < 4), so the record is skipped. Without 2 in fetcheds, the marker turns on.
            if ((PluginMM.role_appear.model.avata_suit_list[curId].fetcheds.Contains(2) || suittype < 2)
                && (PluginMM.role_appear.model.avata_suit_list[curId].fetcheds.Contains(4) || suittype < 4))
            {
                continue;
            }

            isActive = true;
            break;
        }

        // isActive stays false when no record carries this suit id.
        mygui_ext.FindChild(item, "dress",false).SetActive(isActive);
    }

    void OnInitClothItem(GameObject item, entity.EquipBase wbase)
    {
        int suittype = 0, fetchedcount = 0, nextstage = 0, status = 0, signstone = 0;
        bool isActive = false;
        entity.AvatarSuitBase avatarsuitData = null;
        Character role = PluginMM.role.model.role;

        if (wbase.equip_sort_id == 1013)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "isequip"), "common_green0");
        }
        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "isequip"), "common_green1");
        }

        item.name = string.Format("{0}", wbase.id);
        mygui_ext.FindChild(item, "unknown_node", false).SetActive(false);
        mygui_ext.FindChild(item, "bg/icon").SetActive(true);

        // Sub sort 101301 within sort 1013 uses a gender-specific image: pic_id followed by
        // "_atlas1" when gender is 1, otherwise "_atlas0".
        if (wbase.equip_sort_id == 1013 && wbase.sub_sort_id == 101301)
        {
            mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/icon"), string.Concat(wbase.pic_id,"_atlas", (role.gender == 1 ? "1" : "0")));
        }
        else
        {
            mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/icon"), wbase.pic_id.ToString());
        }

        if (wbase.id == PluginMM.mainRole.model.CurrentAppear.avatar)
        {
            mygui_ext.FindChild(item, "symbol").SetActive(true);
        }
        else
        {
            mygui_ext.FindChild(item, "symbol",false).SetActive(false);
        }

        mygui_ext.SetData(item, wbase);
        mygui_ext.FindChild(item, "dress",false).SetActive(false);

        // Clothing is matched through wid rather than huanwu, at the same profession index. Find
        // returns the first matching row, or null when none matches.
        avatarsuitData = DB.AvatarSuitBaseList.Find(delegate(AvatarSuitBase obj) { return obj.wid[role.prof - 1] == wbase.id; });
        if (null == avatarsuitData) return;

        int avatarsuitID = avatarsuitData.id;

        suittype = PluginMM.role_appear.GetAvatarSuitCount(avatarsuitID, out fetchedcount, out nextstage, out status, out signstone);

        // This is the weapon guard again, plus an explicit return for an empty list.
        if (suittype <= 1 || (null == PluginMM.role_appear.model.avata_suit_list) || PluginMM.role_appear.model.avata_suit_list.Count <= 0)
        {
            return;
        }

        // Uses the same per-record stage test as the weapon method.
        for (int curId = 0; curId < PluginMM.role_appear.model.avata_suit_list.Count; curId++)
        {
            if (PluginMM.role_appear.model.avata_suit_list[curId].id != avatarsuitID) continue;

            if ((PluginMM.role_appear.model.avata_suit_list[curId].fetcheds.Contains(2) || suittype < 2)
                && (PluginMM.role_appear.model.avata_suit_list[curId].fetcheds.Contains(4) || suittype < 4))
            {
                continue;
            }

            isActive = true;
            break;
        }

        mygui_ext.FindChild(item, "dress",false).SetActive(isActive);
    }
}
