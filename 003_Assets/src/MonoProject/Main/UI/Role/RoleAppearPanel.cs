/*
 * Shows the appearance panel's details for one selected mount, which can be a base horse, a horse
 * skin or a dragon star. OnSelectHorse first reduces its three ids to a single kind, with dragon
 * star taking priority over skin and skin over horse. It then highlights the matching list entry
 * and sets the title and type icon. Next it sets the use button, lock and expiry display from the
 * player's owned skins and current ride. Finally it hands the model preview the matching appear
 * data before refreshing the camera and tujian view. IsHorseSkinNeedLookDrop picks which unowned
 * skins get a drop-lookup button instead of the bottom background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
public partial class RoleAppearPanel : UILogic
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSelectHorse(int horse_id, int horse_skin_id, int dragon_star_id)
    {
        string select_role = null;
        string title = null;
        bool own_skin = false;
        TujianBase tujian = null;
        Button btn;
        GameObject type_icon;
        // Zeroing the lower-priority ids makes every later check see only one kind, so a call with
        // (5, 7, 0) is handled as skin 7 with key "0_7_0".
        if (dragon_star_id > 0)
        {
            horse_id = 0;
            horse_skin_id = 0;
        }
        else if (horse_skin_id > 0)
        {
            horse_id = 0;
        }
        // The help button is shown only for a skin whose function_value2 includes SB.s.zuoqi_item,
        // and that equip entry is bound to it.
        if (horse_skin_id > 0 && DB.EquipBaseMap[horse_skin_id].function_value2 != null && DB.EquipBaseMap[horse_skin_id].function_value2.Contains(SB.s.zuoqi_item))
        {
            _btn_help.SetActive(true);
            mygui_ext.SetData(_btn_help, DB.EquipBaseMap[horse_skin_id]);
        }
        else
        {
            _btn_help.SetActive(false);
        }
        // The suit, time group and expiry widgets are reset before the early return, so stale
        // values from a previous selection never stay visible.
        UpdateSuitItem(horse_skin_id, 1);
        base.SetActive(SB.s.gui_115_roleappear.suit_group, false);
        base.SetActive(SB.s.gui_115_roleappear.time_group, false);
        _expire.SetActive(false);
        // This is reached only when all three ids came in as zero.
        if (horse_id == 0 && horse_skin_id == 0 && dragon_star_id == 0)
        {
            Log.LogError("坐骑表中找不到");
            return;
        }
        // The key uses the same horse_skin_dragon pattern as the list items, so the toggle and the
        // scroll target resolve to the selected entry.
        select_role = string.Format("{0}_{1}_{2}", horse_id, horse_skin_id, dragon_star_id);
        _right_toggle.SelectItemById(select_role);
        _item_list.MoveToItem(mygui_ext.GetData(mygui_ext.FindChild(_item_list, select_role, false, true)), true, true);

        if (dragon_star_id > 0)
        {
            title = DB.DragonUpStarBaseMap[dragon_star_id].nick;
        }
        else if (horse_skin_id > 0)
        {
            title = DB.EquipBaseMap[horse_skin_id].title;
        }
        else
        {
            title = DB.HorseBaseMap[horse_id].nick;
        }
        base.SetText(SB.s.gui_115_roleappear.title_horse, title);

        // The button is reset to enabled with the "use" label on every call, because the
        // drop-lookup case below replaces that label.
        btn = base.FindChild<Button>(SB.s.gui_115_roleappear.btn_use, false, true);
        btn.gameObject.SetActive(true);
        btn.interactable = true;
        mygui_ext.SetText(btn, SB.s.gui_115_roleappear.btn_text, Lang.GetString(SB.s.gui_115_roleappear.use));
        base.SetActive(SB.s.gui_115_roleappear.bottombg, false);

        type_icon = base.FindChild(SB.s.gui_115_roleappear.type_icon, false, true);
        if (dragon_star_id > 0)
        {
            type_icon.SetActive(true);
            mygui_ext.SetSprite(type_icon, SB.s.gui_115_roleappear.icon_dragon);
        }
        else if (horse_skin_id > 0)
        {
            type_icon.SetActive(true);
            mygui_ext.SetSprite(type_icon, SB.s.gui_115_roleappear.icon_skin);
        }
        else
        {
            type_icon.SetActive(false);
        }

        // For a dragon star, the button is disabled and greyed only when the main role already
        // uses that star, and no tujian is shown.
        if (dragon_star_id > 0)
        {
            _horse_skin.SetActive(false);
            if (GetMainroleDragonStarID() == dragon_star_id)
            {
                btn.interactable = false;
                ugui_ext.SetGrayAll(btn.gameObject, true, true, false);
            }
            else
            {
                btn.interactable = true;
                ugui_ext.SetGrayAll(btn.gameObject, false, true, false);
            }
            btn.gameObject.SetActive(true);
            base.SetActive(SB.s.gui_115_roleappear.bottombg, false);
            SetTujian(null);
        }
        else if (horse_skin_id > 0)
        {
            _horse_skin.SetActive(true);
            List<ChHorseSkin> list = PluginMM.zuoqi.model.ch_info.skins;
            if (list != null)
            {
                foreach (var item in list)
                {
                    // Entries for other skins are skipped, as are those whose nonzero expire time
                    // has already passed. An expire of 0 means the skin never expires, so
                    // ownership is set and no expiry text is shown.
                    if (item.id != horse_skin_id || (item.expire != 0 && item.expire <= TimeUtils.GetServerTimeSec())) { continue; }
                    own_skin = true;
                    if (item.expire == 0) { break; }
                    _expire.SetActive(true);
                    int time = item.expire - TimeUtils.GetServerTimeSec();
                    int dyas = 0;
                    // Up to one day remaining is shown in hours rounded up, so 5000 s gives 2.
                    // Longer times are shown in days rounded up, so 90000 s also gives 2.
                    if (time <= 86400)
                    {
                        dyas = Mathf.CeilToInt(time / 3600f);
                        mygui_ext.SetText(this._expire, string.Format("[c|1591FF]{0}[p|914B22|0.06]", Lang.GetString(SB.s.gui_115_roleappear.life_hour, new object[] { dyas })));
                        break;
                    }
                    dyas = Mathf.CeilToInt(time / 86400f);
                    mygui_ext.SetText(this._expire, string.Format("[c|1591FF]{0}[p|914B22|0.06]", Lang.GetString(SB.s.gui_115_roleappear.life_day, new object[] { dyas })));
                    break;
                }
            }
            // Unowned skins show the lock flag and are greyed. Owned skins get the use button,
            // disabled when the skin is already the main role's current skin.
            mygui_ext.SetActive(_horse_skin, SB.s.gui_115_roleappear.lock_flag, !own_skin, true);
            ugui_ext.SetGrayAll(_horse_skin, !own_skin, true, false);
            if (own_skin)
            {
                btn.gameObject.SetActive(true);
                base.SetActive(SB.s.gui_115_roleappear.bottombg, false);
                if (horse_skin_id == GetMainroleHorseSkinId())
                {
                    btn.interactable = false;
                    ugui_ext.SetGrayAll(btn.gameObject, true, true, false);
                }
                else
                {
                    btn.interactable = true;
                    ugui_ext.SetGrayAll(btn.gameObject, false, true, false);
                }
            }
            else if (IsHorseSkinNeedLookDrop(horse_skin_id))
            {
                btn.gameObject.SetActive(true);
                base.SetActive(SB.s.gui_115_roleappear.bottombg, false);
                mygui_ext.SetText(btn, SB.s.gui_115_roleappear.btn_text, Lang.GetString(SB.s.gui_115_roleappear.look_drop));
            }
            else
            {
                btn.gameObject.SetActive(false);
                base.SetActive(SB.s.gui_115_roleappear.bottombg, true);
            }
            tujian = GetTujianBase((int)EResType.Skin, horse_skin_id);
            SetTujian(tujian);
        }
        else
        {
            _horse_skin.SetActive(false);
            // Level comes from the evolve_lay_id of the horse in ChHorseInfoData, and stays 0 when
            // there is none.
            int level = 0;
            ChHorse horse_info = PluginMM.zuoqi.model.ChHorseInfoData;
            if (horse_info != null)
            {
                level = DB.HorseBaseMap[horse_info.id].evolve_lay_id;
            }
            // The button is disabled only when this horse is the one being ridden and no skin or
            // dragon star is worn over it.
            if (horse_id != PluginMM.zuoqi.model.RideHorseId || GetMainroleHorseSkinId() != 0 || GetMainroleDragonStarID() != 0)
            {
                btn.interactable = true;
                ugui_ext.SetGrayAll(btn.gameObject, false, true, false);
            }
            else
            {
                btn.interactable = false;
                ugui_ext.SetGrayAll(btn.gameObject, true, true, false);
            }
            // A horse with a higher evolve_lay_id than the owned horse's level is not reachable
            // yet. For it the button is hidden and the bottom background is shown instead.
            if (DB.HorseBaseMap[horse_id].evolve_lay_id > level)
            {
                btn.gameObject.SetActive(false);
                base.SetActive(SB.s.gui_115_roleappear.bottombg, true);
            }
            else
            {
                btn.gameObject.SetActive(true);
                base.SetActive(SB.s.gui_115_roleappear.bottombg, false);
            }
            tujian = GetTujianBase((int)EResType.Horse, horse_id);
            SetTujian(tujian);
        }

        // The preview type follows the same priority as above. A dragon star passes its dragon_id
        // as base id plus the star id, while skin and horse pass their own id.
        if (dragon_star_id > 0)
        {
            DragonAppearData dragon_data = new DragonAppearData();
            DragonUpStarBase star_base = DB.DragonUpStarBaseMap[dragon_star_id];
            dragon_data.SetBaseId(star_base.dragon_id);
            dragon_data.SetDragonStarID(dragon_star_id);
            _role_room.SetAppearData(dragon_data);
        }
        else if (horse_skin_id > 0)
        {
            HorseSkinAppearData horse_skin_data = new HorseSkinAppearData();
            horse_skin_data.SetBaseId(horse_skin_id);
            _role_room.SetAppearData(horse_skin_data);
        }
        else
        {
            HorseAppearData horse_data = new HorseAppearData();
            horse_data.SetBaseId(horse_id);
            _role_room.SetAppearData(horse_data);
        }

        UpdateCamera();
        UpdateTujian();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsHorseSkinNeedLookDrop(int id)
    {
        // Only these three skin ids return true, and every other id returns false.
        switch (id)
        {
            case 21010298:
            case 21010299:
            case 21010345:
                return true;
        }
        return false;
    }

}
