/*
 * Drives a panel where the player previews and applies a hairstyle, hair color and cloth color
 * design on an outfit, shown on a 3D model rendered into UI images. On show it subscribes to two
 * model events and calls UpdateUI, which builds the outfit list with GetEquips and picks a
 * selection. Control then runs down a chain: OnSelectCloth, UpdateDesignColor, OnSelectColor,
 * Update3DAppear, then the _WaitSceneRoot coroutine, each step calling the next. The pending
 * design lives in _design_info and the chosen outfit in _selected_cloth; toggle handlers in
 * OnChange edit them and re-enter the chain. The confirm button compares the pending design with
 * the stored one, totals item and currency costs, and applies it only after a yes/no dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using easing;
using entity;
using obj;

using Object = UnityEngine.Object;

public class AppearDesignPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Renders the backdrop scene into Panel_tex; created in OnInit and destroyed in OnTerm.
    /// </summary>
    GuiSceneRoom _backanim;
    /// <summary>
    /// Renders the preview scene; the coroutines poll it by object name because its scene may still
    /// be loading.
    /// </summary>
    GuiSceneRoom _room;
    /// <summary>
    /// Preview model, created lazily by _WaitSceneRoot and destroyed in OnHide, so each show builds
    /// a fresh one.
    /// </summary>
    ObjAppear _role_appear;

    /// <summary>
    /// Selects which design aspect the right side edits; it decides which option list is filled and
    /// which _design_info field OnSelectColor shows.
    /// </summary>
    TabType _tab_type;

    /// <summary>
    /// Switches GetEquips and the default selection in UpdateUI between permanent equips of sort
    /// 1013 and equips of sort 1007 for the role's profession.
    /// </summary>
    public bool ShowFashion;

    List _item_list;
    ToggleGroup _equip_toggle;
    ToggleGroup _tab_toggle;
    ToggleGroup _color_toggle;
    ToggleGroup _style_toggle;

    /// <summary>
    /// The ToString names must match the item names in Toggle_group, since UpdateDesignColor
    /// selects by name and OnChange compares names.
    /// </summary>
    public enum TabType
    {
        hairstyle = 0,
        haircolor = 1,
        cloth = 2
    }

    /// <summary>
    /// Pending design; hair_color, hairstyle and cloth_color are 1-based positions in the
    /// ClothColorConfig arrays, not the option ids.
    /// </summary>
    PackAppear.ShizhaungAppear _design_info;
    /// <summary>
    /// Equip id of the chosen outfit; 0 means none, and UpdateUI then picks one.
    /// </summary>
    int _selected_cloth = 0;

    /// <summary>
    /// Scratch list used only inside GetEquips to drop equips sharing a res_id; cleared at its
    /// start and end.
    /// </summary>
    List<string> _exist_res_id = new List<string>();

    protected override void OnInit()
    {
        base.OnInit();
        _depth = 3000;
        _backanim = CustomRoom.CreateRoom<GuiSceneRoom>("GuiSceneRoom0");
        _backanim.SetImage(FindChild<RawImage>("Canvas/Panel_tex"));
        _backanim.LoadScene(resource.PrefabBundle.GetResName("res/ui/objects/norendwindow.assetbundle"));
        _room = CustomRoom.CreateRoom<GuiSceneRoom>("GuiSceneRoom1");
        _room.SetImage(FindChild<RawImage>("Canvas/raw_room"));

        _room.LoadScene("ui/scenes/guiscene_5087.unity3d");

        // The same object serves as the item list and as the toggle group whose selected item name
        // encodes the equip id.
        _item_list = FindChild<List>("Canvas/list");
        _equip_toggle = FindChild<ToggleGroup>("Canvas/list");
        _tab_toggle = FindChild<ToggleGroup>("Canvas/info_right/Toggle_group");
        _color_toggle = FindChild<ToggleGroup>("Canvas/info_right/Toggle_group2");
        _style_toggle = FindChild<ToggleGroup>("Canvas/info_right/Toggle_group3");
    }

    protected override void OnTerm()
    {
        // Unity's bool conversion is false for destroyed objects, so this also skips rooms already
        // torn down.
        if (_backanim)
        {
            _backanim.Destroy();
            _backanim = null;
        }
        if (_room)
        {
            _room.Destroy();
            _room = null;
        }
    }

    protected override void OnShow()
    {
        // Each show restarts on the cloth tab with no selection, so UpdateUI reselects from the
        // current appearance.
        _tab_type = TabType.cloth;
        _selected_cloth = 0;
        // These handlers are removed in OnHide; without the pair, each show would add another
        // UpdateUI call per event.
        PluginMM.role_appear.model.EveneAppDesignUpdate += UpdateUI;
        PluginMM.mainRole.model.EventMainroleAppearUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.role_appear.model.EveneAppDesignUpdate -= UpdateUI;
        PluginMM.mainRole.model.EventMainroleAppearUpdate -= UpdateUI;
        if (_role_appear == null)
            return;
        _role_appear.Destroy(true);
        _role_appear = null;
    }

    void UpdateUI()
    {
        List<EquipBase> list = GetEquips();
        // With no outfits only a tip is shown; the list keeps its old items and the preview is not
        // refreshed.
        if (list.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("WND_AppearDesign_NoCloth"), false, false);
            return;
        }

        _item_list.UpdateItems<EquipBase>(list, OnInitClothItem, 0);

        // With nothing selected, seed from the worn avatar: a sort 1007 avatar counts only when
        // ShowFashion is off, any other only when it is permanent (useful_time 0) and ShowFashion
        // is on.
        if (_selected_cloth == 0)
        {
            int avatar = PluginMM.mainRole.model.CurrentAppear.avatar;
            if (avatar > 0)
            {
                EquipBase equipBase = DB.EquipBaseMap[avatar];
                if (equipBase.equip_sort_id == 1007)
                {
                    if (!ShowFashion)
                        _selected_cloth = avatar;
                }
                else if (equipBase.useful_time == 0 && ShowFashion)
                {
                    _selected_cloth = avatar;
                }
            }
        }

        // Map the selection onto the list entry with the same res_id, since GetEquips keeps one
        // equip per res_id. Example: selected 500 with res "a", list holds 501 with res "a", so
        // _selected_cloth becomes 501; with no match it drops to 0.
        if (_selected_cloth > 0)
        {
            bool is_find = false;
            foreach (EquipBase item in list)
            {
                if (item.res_id == DB.EquipBaseMap[_selected_cloth].res_id)
                {
                    _selected_cloth = item.id;
                    is_find = true;
                    break;
                }
            }
            if (!is_find)
                _selected_cloth = 0;
        }

        // Fallback is the last list entry.
        if (_selected_cloth == 0)
            _selected_cloth = list[list.Count - 1].id;

        OnSelectCloth();
    }

    /// <summary>
    /// Syncs the list toggle and scroll position, enables confirm only when CanChange allows, then
    /// loads the stored design for this outfit or resets it.
    /// </summary>
    void OnSelectCloth()
    {
        int selected_cloth = _selected_cloth;
        EquipBase wbase = DB.EquipBaseMap[selected_cloth];
        // The toggle id must follow the "Toggle{id}" naming set in OnInitClothItem.
        _equip_toggle.SelectItemById(string.Format("Toggle{0}", selected_cloth));
        _item_list.MoveToItem(wbase, true, true);
        SetActive("Canvas/Button_yes", CanChange());

        _design_info.equip_id = selected_cloth;
        // A value of 1 points at the first entry of each config array.
        if (!CanChange())
        {
            // set _design_info to default value;
            _design_info.hair_color = 1;
            _design_info.hairstyle = 1;
            _design_info.cloth_color = 1;
        }
        else
        {
            _design_info.hair_color = PluginMM.role_appear.model.GetRoleHairColor(selected_cloth);
            _design_info.hairstyle = PluginMM.role_appear.model.GetRoleHairStyle(selected_cloth);
            _design_info.cloth_color = PluginMM.role_appear.model.GetRoleClothColor(selected_cloth);
        }
        UpdateDesignColor();
    }

    /// <summary>
    /// Only sort 1013 equips other than the one returned by GetCurrentSZID are restricted: they
    /// must appear in AvatarList, and a null list means no. Every other equip may change.
    /// </summary>
    bool CanChange()
    {
        bool flag = true;
        EquipBase wbase = DB.EquipBaseMap[_selected_cloth];
        if (wbase.equip_sort_id == 1013 && wbase.id != GetCurrentSZID())
        {
            List<int> list = PluginMM.role_appear.model.AvatarList;
            flag = list != null && list.Contains(wbase.id);
        }
        return flag;
    }

    /// <summary>
    /// Moves the camera, switches tip labels and the tab toggle, then fills the option list from
    /// the ClothColorConfig found by the role's original res id for this outfit.
    /// </summary>
    void UpdateDesignColor()
    {
        CameraLookHead(_tab_type != TabType.cloth);
        SetActive("label_task_tips3", _tab_type != TabType.hairstyle);
        SetActive("label_hairstyle_tips", _tab_type == TabType.hairstyle);
        _tab_toggle.SelectItemById(_tab_type.ToString());

        Character role = PluginMM.role.model.role;
        int res_id = ObjUtils.GetOriginalRoleResId(_selected_cloth, role.gender, role.prof, 0, false);
        ClothColorConfig color_config = DB.ClothColorConfigMap[res_id];
        // On a missing config it returns before OnSelectColor, so the option selection and preview
        // stay as they were.
        if (color_config == null)
        {
            Log.LogError("Invaild res id:{0} _design_info", res_id);
            return;
        }

        EquipBase equip = null;
        switch (_tab_type)
        {
            case TabType.hairstyle:
                // Hairstyles use their own list; hair and cloth colors share _color_toggle,
                // refilled on each tab switch.
                _style_toggle.gameObject.GetComponent<List>().UpdateItems<int>(color_config.hair_style_ids.ToList(), OnInitHairStylePic, 0);
                // The equip picked here only feeds the tip text below: its title and the owned
                // count.
                equip = DB.EquipBaseMap[21011290];
                break;
            case TabType.haircolor:
                _color_toggle.gameObject.GetComponent<List>().UpdateItems<int>(color_config.hair_color_ids.ToList(), OnInitColorPic, 0);
                equip = DB.EquipBaseMap[21011291];
                break;
            case TabType.cloth:
                _color_toggle.gameObject.GetComponent<List>().UpdateItems<int>(color_config.cloth_color_ids.ToList(), OnInitColorPic, 0);
                // Outfit 10130112 uses a different cloth color item, matching the cost check in
                // OnClick.
                if (_selected_cloth != 10130112)
                    equip = DB.EquipBaseMap[21011292];
                else
                    equip = DB.EquipBaseMap[21011339];
                break;
        }

        // A locked outfit shows no cost tip.
        if (!CanChange())
        {
            SetText("label_task_tips3", "");
        }
        else
        {
            SetText("label_task_tips3", Lang.GetString("WNDMSG9110", equip.title, PluginMM.packageControl.model.GetEquipNumberByID(equip.id, false)));
        }
        OnSelectColor();
    }

    /// <summary>
    /// Converts the 1-based design value to a 0-based toggle index; hair_color 3 selects index 2.
    /// </summary>
    void OnSelectColor()
    {
        switch (_tab_type)
        {
            case TabType.cloth:
                _color_toggle.SelectItemByIndex(_design_info.cloth_color - 1);
                break;
            case TabType.haircolor:
                _color_toggle.SelectItemByIndex(_design_info.hair_color - 1);
                break;
            case TabType.hairstyle:
                _style_toggle.SelectItemByIndex(_design_info.hairstyle - 1);
                break;
        }
        Update3DAppear();
    }

    /// <summary>
    /// Builds the preview RoleAppearData from the role and _design_info and hands it to a named
    /// task that waits for the scene.
    /// </summary>
    void Update3DAppear()
    {
        Character _role = PluginMM.role.model.role;
        ObjData mainroleData = PluginMM.mainRole.GetMainRoleData();
        RoleAppearData data = new RoleAppearData();
        data.gender = (byte)_role.gender;
        data.prof = (byte)_role.prof;
        data.weaponid = PluginMM.other_role.model.GetCharacterWeapon(_role.gcid);
        data.avatar_id = _design_info.equip_id;
        data.partical_expire = PluginMM.role_appear.model.BodyParticalExpire;
        data.weapon_expire = 0;
        data.hair_color = _design_info.hair_color;
        data.hairstyle = _design_info.hairstyle;
        data.cloth_color = _design_info.cloth_color;
        // The final weaponid is -2 for avatar 10130112 and -1 for every other avatar.
        if (data.avatar_id == 10130112)
        {
            data.weaponid = -2;
        }
        else
        {
            data.weaponid = -1;
        }
        string _obj_name = "xt.role.position";
        StartTask("appear_design_change_temporawait", _WaitSceneRoot(_obj_name, data));
    }

    /// <summary>
    /// Polls until the role root exists, then either updates the existing model or creates one on
    /// that root.
    /// </summary>
    IEnumerator _WaitSceneRoot(string root_name, RoleAppearData appear_data)
    {
        GameObject root = _room.FindObject(root_name);
        while (root == null)
        {
            yield return 30;
            root = _room.FindObject(root_name);
        }

        appear_data.model_quality = ObjModelQuality.High;
        if (_role_appear != null)
        {
            // Only these fields are copied into the existing data; gender, prof, partical_expire
            // and model_quality keep the values from creation.
            RoleAppearData cur = _role_appear.GetAppearData() as RoleAppearData;
            cur.avatar_id = appear_data.avatar_id;
            cur.hairstyle = appear_data.hairstyle;
            cur.hair_color = appear_data.hair_color;
            cur.cloth_color = appear_data.cloth_color;
            cur.weaponid = appear_data.weaponid;
            cur.weapon_expire = appear_data.weapon_expire;
            _role_appear.Notice(ObjNotice.ChangeAppear);
        }
        else
        {
            _role_appear = ObjUtils.CreateAppear(appear_data);
            _role_appear.Init(root, true);
            _role_appear.SetData(appear_data, null);
            _role_appear.Notice(ObjNotice.OnNWIdle);
        }

        // Other avatars stop any custom animation; avatar 10130112 waits for its body to load,
        // then loops a custom idle animation.
        RoleAppearData passad = _role_appear.GetAppearData() as RoleAppearData;
        if (passad == null || passad.avatar_id != 10130112)
        {
            _role_appear.Notice(ObjNotice.OnStopCustom);
            yield break;
        }

        while (!_role_appear.IsBodyLoaded())
            yield return null;

        ObjAnimPlayInfo playinfo = new ObjAnimPlayInfo();
        playinfo.type = ObjAnimType.Custom;
        playinfo.fname = "data/animation/roleanim/denglu_idle.ani3d";
        playinfo.play_mode = ObjAnimPlayMode.Play;
        playinfo.custom_anim_wrap_mode = WrapMode.Loop;
        _role_appear.Notice(ObjNotice.OnPlayCustom, playinfo);
    }

    void CameraLookHead(bool b)
    {
        // Started as a named task so the camera move runs once the preview scene has its camera
        // object.
        StartTask("camera_look_head", _CameraLookHead(b));
    }
    IEnumerator _CameraLookHead(bool b)
    {
        Character role = PluginMM.role.model.role;
        GameObject cameraa = _room.FindObject("xt.cameraa.position");
        while (cameraa == null)
        {
            yield return 30;
            cameraa = _room.FindObject("xt.cameraa.position");
        }

        GameObject target;
        // The target index is (prof - 1) * 2 + gender; prof 2 with gender 1 gives
        // "hb_targets/xt_target3".
        if (b)
            target = _room.FindObject(string.Format("hb_targets/xt_target{0}", (role.prof - 1) * 2 + role.gender));
        else
            target = _room.FindObject(string.Format("hb_targets/xt_targethead{0}", (role.prof - 1) * 2 + role.gender));

        // The move lasts 0.5 of TweenUtils time with Circ easeOut, blending from the pose captured
        // once at start until the rate reaches 1.
        float dest = 0.5f;
        EaseFunc ease_func = new EaseFunc(Circ.easeOut);

        Transform mtf = cameraa.transform;
        Transform dtf = target.transform;
        float time = TweenUtils.GetTimeNow(false);

        Vector3 from = mtf.position;
        Quaternion from_rotation = mtf.rotation;

        while (true)
        {
            float rate = TweenUtils.GetRate(time, false, dest, ease_func);
            mtf.position = Vector3.Lerp(from, dtf.position, rate);
            mtf.rotation = Quaternion.Slerp(from_rotation, dtf.rotation, rate);
            if (rate >= 1) break;
            yield return null;
        }
    }
    #region list
    /// <summary>
    /// Sets the background by sort, names the item "Toggle{id}" for selection and GetCurrentDataId,
    /// marks the worn avatar, and attaches the equip as item data.
    /// </summary>
    void OnInitClothItem(GameObject item, EquipBase wbase)
    {
        if (wbase.equip_sort_id != 1013)
            item.FindChild("image", false, true).SetSprite("grade_san");
        else
            item.FindChild("image", false, true).SetSprite("11204");
        item.name = string.Format("Toggle{0}", wbase.id);
        // Sub-sort 101301 pictures get a gender suffix; gender 1 uses "_nan111", any other
        // "_nv111".
        if (wbase.equip_sort_id == 1013 && wbase.sub_sort_id == 101301)
        {
            Character role = PluginMM.role.model.role;
            item.FindChild("img_eq", false, true).SetRawImage(wbase.pic_id + "x" + (role.gender == 1 ? "_nan111" : "_nv111"));
        }
        else
        {
            item.FindChild("img_eq", false, true).SetRawImage(wbase.pic_id.ToString());
        }
        bool flag = wbase.id == PluginMM.mainRole.model.CurrentAppear.avatar;
        item.FindChild("Image_isuse", false, true).SetActive(flag);
        item.SetData(wbase);
    }

    /// <summary>
    /// The "Toggle{color_id}" name is parsed back in OnChange to find the chosen color.
    /// </summary>
    void OnInitColorPic(GameObject item, int color_id)
    {
        item.SetSprite(string.Format("color{0}", color_id));
        item.name = string.Format("Toggle{0}", color_id);
    }

    void OnInitHairStylePic(GameObject item, int color_id)
    {
        item.name = string.Format("Toggle{0}", color_id);
        Character role = PluginMM.role.model.role;
        // The sprite id is gender * 100 + style id; gender 2 with style 5 gives "hair205".
        int id = role.gender * 100 + color_id;
        item.FindChild("grade_6/Image", false, true).SetSprite(string.Format("hair{0}", id));
    }
    #endregion

    /// <summary>
    /// Dispatches by toggle group: outfit list, tab group, color group, style group.
    /// </summary>
    protected override void OnChange(string id)
    {
        if (id == "Canvas/list")
        {
            int equip_id = GetCurrentDataId();
            if (equip_id > 0)
            {
                _selected_cloth = equip_id;
                OnSelectCloth();
            }
        }
        else if (id == "Canvas/info_right/Toggle_group")
        {
            // Any tab name other than "haircolor" or "cloth" is treated as hairstyle.
            TabType tabType = TabType.hairstyle;
            string name = _cur_event_data.item.gameObject.name;
            if (name == "haircolor")
                tabType = TabType.haircolor;
            else if (name == "cloth")
                tabType = TabType.cloth;
            // Redraws only on a real tab change, so clicking the active tab does nothing.
            if (tabType != _tab_type)
            {
                _tab_type = tabType;
                UpdateDesignColor();
            }
        }
        else if (id == "Canvas/info_right/Toggle_group2")
        {
            Character character = PluginMM.role.model.role;
            int soruce_res_id = ObjUtils.GetOriginalRoleResId(_selected_cloth, character.gender, character.prof, 0, false);
            ClothColorConfig color_config = DB.ClothColorConfigMap[soruce_res_id];
            // The option id comes from the item name and is stored as its 1-based position in the
            // config array.
            int color_id = StringUtils2.SplitInt(_cur_event_data.item.gameObject.name, "Toggle");
            switch (_tab_type)
            {
                case TabType.haircolor:
                    _design_info.hair_color = GetArrayIndex(color_config.hair_color_ids, color_id);
                    OnSelectColor();
                    break;
                case TabType.cloth:
                    _design_info.cloth_color = GetArrayIndex(color_config.cloth_color_ids, color_id);
                    OnSelectColor();
                    break;
            }
        }
        else if (id == "Canvas/info_right/Toggle_group3")
        {
            Character character = PluginMM.role.model.role;
            int soruce_res_id = ObjUtils.GetOriginalRoleResId(_selected_cloth, character.gender, character.prof, 0, false);
            ClothColorConfig color_config = DB.ClothColorConfigMap[soruce_res_id];
            int style_id = StringUtils2.SplitInt(_cur_event_data.item.gameObject.name, "Toggle");
            _design_info.hairstyle = GetArrayIndex(color_config.hair_style_ids, style_id);
            OnSelectColor();
        }
    }

    /// <summary>
    /// Returns the 1-based position of val; array {4, 7, 9} with val 7 gives 2, and a missing value
    /// gives 1.
    /// </summary>
    int GetArrayIndex(int[] array, int val)
    {
        for (int i = 1; i <= array.Length; ++i)
            if (array[i - 1] == val)
                return i;
        return 1;
    }

    /// <summary>
    /// Reads the equip id from the selected item name; "Toggle123" splits into "" and "123", giving
    /// 123. No selection or an unexpected name gives 0.
    /// </summary>
    int GetCurrentDataId()
    {
        int result = 0;
        string id = _equip_toggle.GetSelectedItemId();
        if (!string.IsNullOrEmpty(id))
        {
            string[] id_split = id.Split(new string[] { "Toggle" }, StringSplitOptions.None);
            if (id_split.Length != 2)
                return 0;
            else
                result = ConvertUtils.ToInt(id_split[1]);
        }
        return result;
    }

    protected override void OnClick(string id)
    {
        if (id == "Canvas/Button_close")
        {
            base.Hide();
        }
        else if (id == "Canvas/Button_yes")
        {
            Character _role = PluginMM.role.model.role;
            // The stored design is keyed by the original role res id of the outfit, the same key
            // used for the color config.
            int mr_res_id = ObjUtils.GetOriginalRoleResId(_design_info.equip_id, _role.gender, _role.prof, 0, false);
            PackAppear.ShizhaungAppear cursd = PluginMM.role_appear.model._appear_design[mr_res_id];

            // An unchanged design only shows a tip and opens no dialog.
            if (cursd.cloth_color == _design_info.cloth_color && cursd.hair_color == _design_info.hair_color && cursd.hairstyle == _design_info.hairstyle)
            {
                BaseMM.notice.ShowTip(Lang.GetString("WND_JI_SHIStyleChange"), false, false);
                return;
            }

            List<string> tips = new List<string>();
            int cost = 0;

            // For each changed aspect: an owned item adds its title to the list, otherwise its
            // price is added to cost. Outfit 10130112 cannot be paid for: with no item owned, a
            // tip is shown and nothing is applied.
            if (cursd.cloth_color != _design_info.cloth_color)
            {
                int equip_id = 21011292;
                if (_selected_cloth == 10130112)
                {
                    equip_id = 21011339;
                    if (PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false) <= 0)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("WNDMSG9111", DB.EquipBaseMap[equip_id].title), false, false);
                        return;
                    }
                }
                if (PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false) <= 0)
                    cost += PluginMM.equipControl.model.GetEquipPrice(equip_id);
                else
                    tips.Add(DB.EquipBaseMap[equip_id].title);
            }
            if (cursd.hair_color != _design_info.hair_color)
            {
                if (PluginMM.packageControl.model.GetEquipNumberByID(21011291, false) <= 0)
                    cost += PluginMM.equipControl.model.GetEquipPrice(21011291);
                else
                    tips.Add(DB.EquipBaseMap[21011291].title);
            }
            if (cursd.hairstyle != _design_info.hairstyle)
            {
                if (PluginMM.packageControl.model.GetEquipNumberByID(21011290, false) <= 0)
                    cost += PluginMM.equipControl.model.GetEquipPrice(21011290);
                else
                    tips.Add(DB.EquipBaseMap[21011290].title);
            }
            // Any currency cost is added as one more entry in the comma-joined message.
            if (cost > 0)
                tips.Add(TipsUtils.GetConsumeTips(cost, true));

            string tips1 = Lang.GetString("WNDMSG9134", string.Join(",", tips.ToArray()));
            // ApplyDesign runs only if the player answers yes.
            CommonMessagePanel.ShowYesNo("", tips1, new Action(ApplyDesign), null, "", 0);
        }
    }

    void ApplyDesign()
    {
        // Sends the pending design to the model; the panel redraws when the model raises the
        // events subscribed in OnShow.
        PluginMM.role_appear.model.AppearDesign(_design_info.equip_id, _design_info.hair_color, _design_info.hairstyle, _design_info.cloth_color);
    }

    protected override void OnDrag(string id)
    {
        if (id == "drag_area")
        {
            if (_role_appear == null) return;
            var drag_data = _cur_event_data.drag_data;
            Vector2 delta = drag_data.GetDeltaDragRate();
            // Rotates the role root about Y by -delta.x * 180 degrees; a delta.x of 0.1 turns it
            // -18 degrees.
            float lr = -delta.x * 180;
            GameObject role = _room.FindObject("xt.role.position");
            Vector3 _angles = role.transform.localEulerAngles;
            _angles.y += lr;
            role.transform.localEulerAngles = _angles;
        }
    }

    /// <summary>
    /// Builds the outfit list for the current mode, keeping DB.EquipZBBaseList order.
    /// </summary>
    List<EquipBase> GetEquips()
    {
        List<EquipBase> list = new List<EquipBase>();
        _exist_res_id.Clear();
        if (ShowFashion)
        {
            var role = PluginMM.role.model.role;
            foreach (var pair in DB.EquipZBBaseList)
            {
                if (pair.equip_sort_id == 1013 && pair.useful_time == 0)
                {

                    // Fashion outfits need a ClothColorConfig entry for this role, since
                    // UpdateDesignColor reads one.
                    int res_id = ObjUtils.GetOriginalRoleResId(pair.id, role.gender, role.prof);
                    if (!DB.ClothColorConfigMap.HasKey(res_id)) continue;

                    list.Add(pair);
                }
            }
        }
        else
        {

            int prof = PluginMM.role.model.role.prof;
            // The weapon slot's quality caps outfit quality; with no weapon the cap is 0.
            int fix_slot = PluginMM.equipBarControl.model.GetItemBar(ChItemDefs.EQUIPBAR_POS_WUQI, 0).equip_id;
            int grade = 0;
            if (fix_slot > 0) grade = (int)DB.EquipBaseMap[fix_slot].quality;

            foreach(var ez in DB.EquipZBBaseList)
            {
                if (ez.prof == prof && ez.equip_sort_id == 1007)
                {
                    if (ez.quality > grade) continue;

                    // Only the first equip per res_id is kept.
                    if (!_exist_res_id.Contains(ez.res_id))
                    {
                        list.Add(ez);
                        _exist_res_id.Add(ez.res_id);
                    }
                    
                }
            }


        }

        _exist_res_id.Clear();
        return list;
    }

    /// <summary>
    /// Returns the worn avatar slot's equip id when it is permanent (useful_time 0), otherwise 0.
    /// </summary>
    int GetCurrentSZID()
    {
        ChItemBar item_bar = PluginMM.equipBarControl.model.GetItemBar(ChItemDefs.EQUIPBAR_POS_AVATAR, 0);
        if (item_bar == null || item_bar.equip_id <= 0 || DB.EquipBaseMap[item_bar.equip_id].useful_time != 0)
            return 0;
        return item_bar.equip_id;
    }
}
