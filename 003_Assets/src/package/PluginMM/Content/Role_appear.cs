public partial class RoleAppearPanel : mygui2.UILogic {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnSelectCloth(int cloth_id){

        // An unknown cloth id hides only the wing panel and returns before anything else is
        // touched, so the help button, lists, preview model and expiry label keep whatever state
        // the previous selection left.
        if(!DB.EquipBaseMap.HasKey(cloth_id)){
            SetActive("WING_PANEL",false);
            return;
        }

        // The help button appears only for a positive id whose function_value2 is non-null and
        // contains "choose_hair"; the null check stops Contains from throwing on items without
        // that field.
        bool choose_hair = cloth_id > 0
            && DB.EquipBaseMap[cloth_id].function_value2 != null
            && DB.EquipBaseMap[cloth_id].function_value2.Contains("choose_hair");
        if(!choose_hair){
            _btn_help.SetActive(false);
        }
        else
        {
            _btn_help.SetActive(true);
            mygui_ext.SetData(_btn_help,DB.EquipBaseMap[cloth_id]);
        }

        UpdateSuitItem(cloth_id,3);
        SetActive("SUIT_PANEL",false);

        var equip = DB.EquipBaseMap[cloth_id];
        // The toggle is found by a composed id, so cloth 5 selects "TOGGLE_ID_5", and the item
        // list then scrolls to the same equipment entry.
        _right_toggle.SelectItemById(string.Format("TOGGLE_ID_{0}",cloth_id));
        _item_list.MoveToItem(equip,true,true);
        SetText("Item/name",equip.title);

        // The button label starts as the use text here, and the branch below may replace it with
        // the preview text.
        var btn = FindChild<UnityEngine.UI.Button>("Item/btn_use",false,true);
        btn.gameObject.SetActive(true);
        mygui_ext.SetText(btn,"BTN_TEXT",Lang.GetString("ROLE_POS_U_USE"));
        SetActive("ITEM_PANEL",false);

        UnityEngine.GameObject weapon = FindChild("ZZDD/weapon",false,true);
        if(equip.equip_sort_id == 1013){//衣服
            weapon.SetActive(true);
            mygui_ext.SetSprite(weapon,"SORT_SPRITE");
        }
        else{
            weapon.SetActive(false);
        }

        // The worn avatar gets a disabled, grayed button. Any other item is enabled, and its label
        // turns to preview only when it is unowned (null list or id missing), of sort 1013, and
        // not the GetCurrentSZID id.
        if(cloth_id == PluginMM.mainRole.model.CurrentAppear.avatar){
            btn.interactable = false;
            UnityEngine.ugui_ext.SetGrayAll(btn.gameObject,true,true,false);
        }
        else
        {
            var avatar_list = PluginMM.role_appear.model.AvatarList;
            if(avatar_list == null || !avatar_list.Contains(equip.id)){
                if(equip.equip_sort_id == 1013 && equip.id != GetCurrentSZID()){
                    mygui_ext.SetText(btn,"BTN_TEXT",Lang.GetString("ROLE_POS_U_PREVIEW"));
                }
            }
            btn.interactable = true;
            UnityEngine.ugui_ext.SetGrayAll(btn.gameObject,false,true,false);
        }

        // With no role model the method stops here, so the preview model, wing panel, tujian and
        // expiry label are left unchanged.
        var role = PluginMM.role.model.role;
        if(role == null){
            return;
        }
        ulong gcid = role.gcid;

        var mainRoleData = PluginMM.mainRole.GetMainRoleData();

        var data = new RoleAppearData();
        data.gender = (byte)role.gender;
        data.prof = (byte)role.prof;

        // A wing figure goes into the preview data only when the wing is set to show; otherwise
        // wing_equip_id keeps its default.
        if(PluginMM.wing.model.RoleWingInfo.is_show){
            data.wing_equip_id = PluginMM.wing.model.RoleWingInfo.figure;
        }
        data.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
        data.avatar_id = cloth_id;
        data.partical_expire = PluginMM.role_appear.model.BodyParticalExpire;
        data.weapon_expire = PluginMM.role_appear.model.WeaponParticalExpire;
        data.hair_color = PluginMM.role_appear.model.GetRoleHairColor(cloth_id);
        data.hairstyle = PluginMM.role_appear.model.GetRoleHairStyle(cloth_id);
        data.cloth_color = PluginMM.role_appear.model.GetRoleClothColor(cloth_id);

        // The weapon effect id is copied from the main role's own appearance data, and stays 0
        // when that data is missing.
        int godlness_id = 0;
        if(mainRoleData != null && mainRoleData.appear != null){
            RoleAppearData main_data = mainRoleData.appear as RoleAppearData;
            godlness_id = main_data.shenbing_id;
        }
        data.shenbing_id = godlness_id;

        bool partical_expired = false;
        // While previewing, an expired body effect is given int.MaxValue so the model still shows
        // it, and the flag makes the tip appear further down.
        if(data.partical_expire <= TimeUtils.GetServerTimeSec() && _is_preview){
            data.partical_expire = int.MaxValue;
            partical_expired = true;
        }

        _role_room.SetAppearData(data);
        UpdateCamera();

        if(PluginMM.func_open.IsFuncOpen(92)){
            SetActive("WING_PANEL",true);
            SetActive("PARTICAL_TIP",false);
            SetActive("Item/hit_info",true);

            UnityEngine.GameObject cloth = FindChild("ZZDD/cloth",false,true);
            mygui_ext.SetRawImage(cloth,DB.QihunBaseMap[2].source_pic.ToString());

            int body_expire = PluginMM.role_appear.model.BodyParticalExpire;
            // The gray test reads the model's stored expiry again, not the preview override, so an
            // expired effect stays grayed even while it is being previewed.
            if(body_expire > TimeUtils.GetServerTimeMs()/1000L){
                UnityEngine.ugui_ext.SetGrayAll(cloth,false,true,false);
                SetText("Item/hit_info",(string)null);
            }
            else{
                UnityEngine.ugui_ext.SetGrayAll(cloth,true,true,false);
                // A preview of an expired effect shows the tip in place of hit_info, an expiry of
                // 0 gets its own message, and any other past value shows the expired text.
                if(partical_expired){
                    SetActive("PARTICAL_TIP",true);
                    SetActive("Item/hit_info",false);
                }
                else if(body_expire == 0){
                    SetText("Item/hit_info",Lang.GetString("ROLE_POS_U_EXPIRE_NON"));
                }
                else{
                    SetText("Item/hit_info",Lang.GetString("HIT_INFO_EXPIRED"));
                }
            }

            if(!PluginMM.role_appear.NeedYifuRedDot()){
                RemoveFlag("ClothRoomWin/btn_yifu");
            }else{
                AddFlag("ClothRoomWin/btn_yifu",default(mygui2.FlagType),null,false,-14f,-14f);
            }
        }
        else{
            SetActive("WING_PANEL",false);
        }

        UpdateTujian();

        // Any expiry of 0 or less hides the label and ends the method.
        int expire = PluginMM.role_appear.model.get_expire_time(1013,cloth_id);
        if(expire <= 0){
            _expire.SetActive(false);
            return;
        }

        // Negative remainders are clamped to 0 so an overdue item reads as 0 hours instead of a
        // negative count.
        int dif_time = expire - TimeUtils.GetServerTimeSec();
        if(dif_time < 0){
            dif_time = 0;
        }
        _expire.SetActive(true);
        // Up to one day is shown in rounded-up hours, longer in rounded-up days: 5400 s gives
        // ceil(1.5) = 2 hours, 86400 s gives 24 hours, and 90000 s gives ceil(1.04) = 2 days.
        if(dif_time <= 3600*24)
        {
            int h = UnityEngine.Mathf.CeilToInt(dif_time/3600.0f);
            mygui_ext.SetText(_expire,Lang.GetString("EXPIRE_FORMAT")+" "+Lang.GetString("EXPIRE_HOURS",h));
        }
        else{
            int d = UnityEngine.Mathf.CeilToInt(dif_time/(3600.0f*24.0f));
            mygui_ext.SetText(_expire,Lang.GetString("EXPIRE_FORMAT")+" "+Lang.GetString("ROLE_POS_U_EXPIRE_ALL",d));
        }
    }
}
