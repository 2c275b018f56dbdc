/*
 * Fills the role appearance panel's item list for three tabs: clothes, wings and shenbing. Each
 * Update method builds a candidate list from the DB tables and the player's models and passes it
 * to _item_list.UpdateItems with a per-tab init callback. It then selects the worn or fallback
 * entry through the matching OnSelect method. The init callbacks name each item by id and show its
 * "symbol" marker only on the entry currently worn. GetCurrentSZID supplies the avatar-slot id the
 * clothes filter uses.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;

public partial class RoleAppearPanel : UILogic
{
    
    private void UpdateCloth(){
        SetActive("Tips", false);
        SetText("Tips", Lang.GetString(580814));
        SetActive("Tips", false);
        int current_cloth = PluginMM.mainRole.model.CurrentAppear.avatar;
        
        List<string> res_id_list = new List<string>();
        List<EquipBase> showEquipBases = new List<EquipBase>();
        int prof = PluginMM.role.model.role.prof;
        int role_gender = PluginMM.role.model.role.gender;
        // With no current avatar, showEquipBases stays empty, so the list is cleared and
        // OnSelectCloth receives 0.
        if (current_cloth > 0)
        {
            EquipBase eb   = DB.EquipBaseMap[current_cloth];
            int i = PluginMM.equipBarControl.model.GetItemBar(ChItemDefs.EQUIPBAR_POS_YIFU, 0).equip_id;
            List<int> avatar_list = PluginMM.role_appear.model.AvatarList;
            // If the clothes bar slot is empty, max_quality stays 0, so only sort-1007 entries
            // with quality 0 or lower pass the check below.
            int max_quality = 0;
            if (i > 0)
            {
                max_quality = DB.EquipBaseMap[i].quality;
            }
            foreach (var e in DB.EquipZBBaseList)
            {
                // Matching sort-1007 entries end here through continue and never reach the
                // sort-1013 checks.
                if (e.prof == prof && e.equip_sort_id == 1007 && e.quality <= max_quality)
                {
                    // Another entry with the current cloth's res_id is skipped, so the current
                    // cloth's own entry represents that look. res_id_list keeps one entry per
                    // res_id, and the first one in list order wins.
                    if (e.id != current_cloth && e.res_id == eb.res_id) continue;
                    if (res_id_list.Contains(e.res_id)) continue;
                    showEquipBases.Add(e);
                    res_id_list.Add(e.res_id);
                    continue;
                }
                if (e.equip_sort_id != 1013) continue;
                // A sort-1013 entry is listed only if it is the unexpired avatar-slot item,
                // appears in avatar_list, or TestAllAvatar is set.
                if (e.id != GetCurrentSZID() && (avatar_list == null || !avatar_list.Contains(e.id)) && !TestAllAvatar) continue;
                if (res_id_list.Contains(e.res_id)) continue;
                showEquipBases.Add(e);
                res_id_list.Add(e.res_id);
            }
            // Extra clothes are appended after the DB entries, deduplicated by res_id. Id 10130002
            // is added only when role_gender is 2.
            foreach (var cloth_id in _extra_cloth)
            {
                if (cloth_id != 10130002 || role_gender == 2)
                {
                    EquipBase extra_eb = DB.EquipBaseMap[cloth_id];
                    if (!res_id_list.Contains(extra_eb.res_id))
                    {
                        showEquipBases.Add(extra_eb);
                        res_id_list.Add(extra_eb.res_id);
                    }
                }
            }
        }
        _item_list.UpdateItems(showEquipBases, OnInitClothItem);
        OnSelectCloth(current_cloth);
    }
    
    private void UpdateWing(){
        SetActive("Tips", false);
        int prof = PluginMM.role.model.role.prof;
        SetText("Tips", Lang.GetString(580814));
        SetActive("Tips", false);
        
        int wing_id = 0;
        ChWing current_wing = PluginMM.wing.model.RoleWingInfo;
        if (current_wing != null)
        {
            wing_id = current_wing.figure;
        }
        List<int> owning_wing_list = PluginMM.wing.model.figure_list;
        List<ChWingFigureBase> res_list = new List<ChWingFigureBase>();
        if (owning_wing_list == null || owning_wing_list.Count <= 0)
        {
            if (current_wing != null && current_wing.figure > 0)
            {
                res_list.Add(DB.WingFigureMap[current_wing.figure]);
            }
        }
        else
        {
            foreach (var figure_id in owning_wing_list)
            {
                // An expiry time of 0 means the figure never expires. Otherwise it stays valid
                // only while the expiry is later than the server time in seconds.
                long wing_expire_time = PluginMM.wing.model.getWingExpTime(figure_id,PluginMM.role.model.role.gcid);
                bool figure_valid = wing_expire_time == 0;
                if (!figure_valid)
                {
                    // _expire is shown as soon as any owned figure has a nonzero expiry, even if
                    // that figure has already expired.
                    _expire.SetActive(true);
                    long time_remain = wing_expire_time - TimeUtils.GetServerTimeSec();
                    figure_valid = time_remain > 0;
                }
                    
                if (figure_valid)
                {
                    res_list.Add(DB.WingFigureMap[figure_id]);
                }
            }
        }
        // After the owned figures, every figure with prof 0 or the role's prof is appended unless
        // it is already in res_list. Owned figures therefore come first.
        foreach (var f in DB.WingFigureList)
        {
            if (f.prof != 0 && f.prof != prof) continue;
            if (res_list.Contains(f)) continue;
            res_list.Add(f);
        }
        _item_list.UpdateItems(res_list, OnInitWingItem);
        // When nothing is worn, the first listed figure is selected. If the list is empty, 0 is
        // passed.
        if (wing_id == 0 && res_list.Count > 0)
        {
            wing_id = res_list[0].id;
        }
        OnSelectWing(wing_id);
    }
    private void UpdateShengbing(){
        SetActive("Tips", true);
        int prof = PluginMM.role.model.role.prof;
        SetText("Tips", Lang.GetString(580814));
        SetActive("Tips", false);
        
        int shen_bing_id = 0;
        ObjData objData = PluginMM.mainRole.GetMainRoleData();
        if (objData != null)
        {
            RoleAppearData role_appear = objData.appear as RoleAppearData;
            if (role_appear != null)
            {
                shen_bing_id = role_appear.shenbing_id;
            }
        }
        // If the appearance data gives no shenbing, the id equipped in the shenbing bar slot is
        // used instead.
        if (shen_bing_id == 0)
        {
            ChItemBar items = PluginMM.equipBarControl.model.GetItemBar(ChItemDefs.EQUIPBAR_POS_SHEN_BING);
            if (items != null)
            {
                shen_bing_id = items.equip_id;
            }
        }
        
        List<int> res_list = PluginMM.shenbing.GetShenbingBaseEquipIds(prof);
        List<EquipBase> base_list = new List<EquipBase>();
        if (res_list != null && res_list.Count > 0)
        {
            // Each returned id is looked up in DB.EquipBaseMap, keeping the order that
            // GetShenbingBaseEquipIds returns.
            foreach (int i in res_list) {
                    base_list.Add(DB.EquipBaseMap[i]);
            }
        }
        _item_list.UpdateItems(base_list,OnInitShenbingItem);
        OnSelectShenbing(shen_bing_id);
    }
    
    void OnInitWingItem(GameObject item, ChWingFigureBase figure)
    {
        // The id-based name and the data attached by SetData tie each list item back to its
        // figure.
        item.name = string.Format("wing_{0}", figure.id);
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/icon"), figure.source_pic.ToString());
        ChWing current_wing = PluginMM.wing.model.RoleWingInfo;
        mygui_ext.FindChild(item, "symbol", false).SetActive(current_wing != null && current_wing.figure == figure.id);
        mygui_ext.SetData(item, figure);
    }

    void OnInitShenbingItem(GameObject item, EquipBase sbase)
    {
        item.name = string.Format("shenbing_{0}", sbase.id);
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/icon"), sbase.pic_id.ToString());
        ObjData objData = PluginMM.mainRole.GetMainRoleData();
        // With no main-role data or no RoleAppearData, no item gets the marker.
        RoleAppearData role_appear = objData != null ? objData.appear as RoleAppearData : null;
        mygui_ext.FindChild(item, "symbol", false).SetActive(role_appear != null && role_appear.shenbing_id == sbase.id);
        mygui_ext.SetData(item, sbase);
    }

    private int GetCurrentSZID()
    {
        ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(ChItemDefs.EQUIPBAR_POS_AVATAR);
        // Returns 0 when the avatar slot is empty or its item has expired. Otherwise it returns
        // the slot's equip_id.
        if (itemBar == null || itemBar.equip_id <= 0) return 0;
        ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(itemBar.ch_equip_id, itemBar.equip_id);
        if (PluginMM.equipControl.model.isExpire(equip, null)) return 0;
        return itemBar.equip_id;
    }
}
