/*
 * Shows a special gift offer and keeps it current while the panel is visible. The panel has a left
 * list of reward equips: those for the player's profession, sorted, followed by the shared ones.
 * It also has a second list of free equips taken from the gift group config. Each list is paired
 * with a 3D view: a profession-specific model placed in a loaded scene, and a model shown by
 * appear id. All content is built only when the voucher model's special gift info holds exactly
 * one gift. That gift's reward status then sets the status sprite, the action of the Get button,
 * or hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using mygui2;
using obj;
using entity;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public class SpecialGiftPanel : MyPanel2
{
    /// <summary>
    /// Created in _WaitWeaponRoot, which destroys any earlier instance first; OnTerm destroys it
    /// and OnDrag rotates it.
    /// </summary>
    ObjAppear           _weapon_appear;

    RewardSpecialModel  _model;
    UnityEngine.UI.List _item_list;
    UnityEngine.UI.List _item_list2;

    /// <summary>
    /// Renders the scene into Image_Show; _WaitWeaponRoot looks up objects in it by name.
    /// </summary>
    GuiSceneRoom  _weapon_room;

    GuiAppearRoom _pet_room;
    /// <summary>
    /// Rooms and lists are created once here and released in OnTerm; UpdateUI assumes they exist.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        _item_list  = base.FindChild<List>("Panel_Left/Scoreboard/Scorollview/List", false, true);
        _model = PluginMM.reward_special.model;

        _weapon_room = CustomRoom.CreateRoom<GuiSceneRoom>("SpecialGiftPanel/RoleRoom");
        _weapon_room.SetImage(base.FindChild<RawImage>("Image_Show"));
        _weapon_room.LoadScene("3DModel/Scene/ConsordiaWorld/Scene_JuQingChuTan");

        _item_list2 = base.FindChild<List>("Panel_Left/Scorollview/List", false, true);

        _pet_room = CustomRoom.CreateRoom<GuiAppearRoom>("RoleRoom");
        _pet_room.SetImage(base.FindChild<RawImage>("Image_Awake"));
        _pet_room.SetTouchArea(base.FindChild("Empty"));
        _pet_room.ViewType = AppearViewType.All;
        _pet_room.RotateY = 0;
        _pet_room.SetCameraAdjust(0.8f, 0, 0);
    }

    protected override void OnTerm()
    {
        if (_weapon_appear != null)
        {
            _weapon_appear.Destroy(false);
            _weapon_appear = null;
        }

        if (_weapon_room)
        {
            _weapon_room.Destroy();
            _weapon_room = null;
        }

        if (_pet_room)
        {
            _pet_room.Destroy();
            _pet_room = null;
        }
    }

    /// <summary>
    /// The handler is subscribed before UpdateUI runs and removed in OnHide, so status updates
    /// arrive only while the panel is shown.
    /// </summary>
    protected override void OnShow()
    {
        PluginMM.voucher.model.OnReceiveVoucherGiftGroupInfo += HandleRewardChangeEvent;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.voucher.model.OnReceiveVoucherGiftGroupInfo -= HandleRewardChangeEvent;
    }

    void UpdateUI()
    {
        entity.RewardSpecialBase s          = null;
        List<entity.EquipItem>   equip_list = null;

        var  gift_info = PluginMM.voucher.model._special_gift_info.gift_info;
        // Anything other than a non-null list with exactly one entry returns early, leaving both
        // lists and models as they were.
        bool b         = gift_info == null ? false : gift_info.Count == 1;
        if (!b)
            return;

        s = DB.RewardSpecialBaseMap[601];
        Assert.AssertTrue(s != null, null);

        equip_list = new List<EquipItem>();
        int weapon_id = 0;
        // Only the first key that matches the role's profession is used, after converting the
        // string key to an int. Inside it, weapon_id is the first equip in enumeration order whose
        // equip_sort_id is 1001. If nothing matches, weapon_id stays 0 and the assert below
        // reports it.
        foreach (DictionaryEntry pair in s.prof2reward_equips)
        {
            int id = ConvertUtils.ToInt(pair.Key.ToString());
            if (id == PluginMM.role.model.role.prof)
            {
                Hashtable ht = (Hashtable)pair.Value;
                equip_list = EquipUtils.EquipsHtArr2EquipItems(ht, equip_list);

                foreach (DictionaryEntry entry in ht)
                {
                    int equip_id = ConvertUtils.ToInt(entry.Key.ToString());
                    if (DB.EquipBaseMap[equip_id].equip_sort_id == 1001)
                    {
                        weapon_id = equip_id;
                        break;
                    }
                }
                break;
            }
        }
        // Sorting happens before s.reward_equips are merged in, so anything that call adds is not
        // re-sorted here.
        equip_list.Sort(_SortReward);

        equip_list = EquipUtils.EquipsHtArr2EquipItems(s.reward_equips, equip_list);

        _item_list.UpdateItems(equip_list, OnInitReward);

        var weapon_cfg = DB.EquipBaseMap[weapon_id];
        Assert.AssertTrue(weapon_cfg != null, "Find equip_id:" + weapon_id);
        Init3DWeapon(weapon_cfg);

        // Sets the status sprite at once instead of waiting for the next event; it can also hide
        // the panel during this update.
        HandleRewardChangeEvent();

        List<EquipItem> free_list = new List<EquipItem>();

        // The group config is matched by the gift_id of the single gift checked above.
        VoucherGiftGroup gift_group_cfg = DB.VoucherGiftGroupList.Find((VoucherGiftGroup x)=>x.id == gift_info[0].gift_id);

        mygui_ext.SetText(FindChild("Label_Gift", false, true), gift_group_cfg.title);

        // Each free_equips entry is an ArrayList of [equip id, count]; Int32.Parse throws if
        // either value is not numeric.
        for (int i = 0; i < gift_group_cfg.free_equips.Count; i++)
        {
            var        item = gift_group_cfg.free_equips[i] as ArrayList;
            int        id   = Int32.Parse(item[0].ToString());
            var cfg = DB.EquipBaseMap[id];
            EquipItem  data = new entity.EquipItem();
            data.equip_id  = id;
            data.stack_num = Int32.Parse(item[1].ToString());

            free_list.Add(data);
        }

        _pet_room.SetAppearData(gift_group_cfg.res_id);

        _item_list2.UpdateItems(free_list, OnInitReward);
    }

    /// <summary>
    /// Puts equip 21011336 ahead of everything and orders the rest by ascending id, comparing only
    /// the sign of the difference. For example, ids 500, 21011336 and 300 sort to 21011336, 300,
    /// 500.
    /// </summary>
    static int _SortReward(object a, object b)
    {
        int  ret = 0;
        EquipItem qa = (EquipItem) a;
        EquipItem qb = (EquipItem) b;
        
        bool b1 = qa.equip_id == 21011336;
        if (b1)
        {
            ret = -1;
        }
        else
        {
            bool b2 = qb.equip_id == 21011336;
            if (b2)
                ret = 1;
            else
            {
                var c = qa.equip_id - qb.equip_id;
                if (c < 0)
                    ret = -1;
                else if (c > 0)
                    ret = 1;
                else
                    ret = 0;
                
            }
        }

        return ret;
    }
    /// <summary>
    /// Profession 1 maps to RoleGeneral and 2 to RoleGunner; any other value falls back to
    /// RoleMagic.
    /// </summary>
    void Init3DWeapon(entity.EquipBase equip)
    {
        string root_name;
        int    prof = PluginMM.role.model.role.prof;
        switch (prof)
        {
        case 1:
            root_name = "RoleGeneral";
            break;
        case 2:
            root_name = "RoleGunner";
            break;
        default:
            root_name = "RoleMagic";
            break;
        }


        StartTask("update_weapon", _WaitWeaponRoot(root_name, equip));
    }
    
    /// <summary>
    /// Retries the lookup after every yield until the root object exists, so the model is placed
    /// only once the room contains it; if the name never appears, the loop never ends.
    /// </summary>
    IEnumerator _WaitWeaponRoot(string root_name, entity.EquipBase equip)
    {
        GameObject root = _weapon_room.FindObject(root_name);
        while (root == null)
        {
            yield return 30;
            root = _weapon_room.FindObject(root_name);
        }

        GameObject ui_pos = _weapon_room.FindObject("Empty_Pos1");
        if (ui_pos != null)
            ui_pos.transform.localPosition = new Vector3(21.65f, -8.4f, 22.42f);

        // The res_id taken from the equip is replaced below by a fixed id chosen by profession (1,
        // 2, or anything else), so the profession alone decides which model is shown.
        var                appear_data = new ItemAppearData();
        appear_data.res_id = DBUtils.GetEquipResId(equip.id);

        int prof, res_id;
        prof   = PluginMM.role.model.role.prof;
        res_id = 3407381;
        if (prof == 1)
            res_id = 3407382;
        else if (prof == 2)
            res_id = 3407380;
        appear_data.res_id        = res_id;
        appear_data.model_quality = ObjModelQuality.High;

        // Removing the previous appear keeps repeated UpdateUI calls from stacking models under
        // the root.
        if (_weapon_appear != null)
        {
            _weapon_appear.Destroy(false);
            _weapon_appear = null;
        }

        _weapon_appear = ObjUtils.CreateAppear(appear_data);
        _weapon_appear.Init(root, true);

        _weapon_appear.SetData(appear_data);
    }

    /// <summary>
    /// Both lists use this callback to fill each slot from the equip's id and stack count, then
    /// play the item effect on that slot.
    /// </summary>
    void OnInitReward(GameObject item, EquipItem equip_info)
    {
        equip_ext.SetEquipBoxUI(item, equip_info.equip_id, equip_info.stack_num, 0);
        PlayEffect("ui_choujiang_goods", item, Vector2.zero, 0, -5);
    }

    /// <summary>
    /// A null free_reward_status counts as 0. Status 0 and 1 pick different sprites, and any other
    /// value hides the panel. When the gift list is not a single entry, nothing changes.
    /// </summary>
    void HandleRewardChangeEvent()
    {
        var gift_info = PluginMM.voucher.model._special_gift_info.gift_info;
        bool b = gift_info == null ? false : gift_info.Count == 1;

        //礼包状态
        if (b)
        {
            int status = gift_info[0].free_reward_status ?? 0;
            if (status == 0)
                mygui_ext.SetSprite(FindChild("Label_Gift/Status", false, true), "g2u_gift_7");
            else if (status == 1)
                mygui_ext.SetSprite(FindChild("Label_Gift/Status", false, true), "g2u_gift_6");
            else
                Hide();
        }
    }

    /// <summary>
    /// Btn_Get acts only while the gift info exists, server time has not passed end_time, and there
    /// is exactly one gift. Status 0 opens VoucherPanel, 1 sends the award request with the gift
    /// id, sort_id and 1, and any other status hides the panel.
    /// </summary>
    protected override void OnClick(string id)
    {
        switch (id)
        {
        case "Btn_Get":
            
            {
                var _special_gift_info = PluginMM.voucher.model._special_gift_info;
                bool b = _special_gift_info == null || TimeUtils.GetServerTimeSec() > _special_gift_info.end_time
                    ? false
                    : _special_gift_info.gift_info.Count == 1;
                if (b)
                {
                    int c = _special_gift_info.gift_info[0].free_reward_status ?? 0;

                    if (c == 0)
                        PluginMM.voucher.ShowPanel("VoucherPanel");
                    else if (c == 1)
                        PluginMM.voucher.model.SendC2B_VOUCHER_GIFT_GROUP_AWARD(_special_gift_info.gift_info[0].gift_id, (int)_special_gift_info.sort_id, 1);
                    else
                    {
                        Hide();
                    }
                }
            }
            break;
        case "Btn_Close":
            Hide();
            break;
            
        default:
            break;
        }
    }

    /// <summary>
    /// Horizontal drag turns the pos/root node of the part_role model around z at 180 degrees per
    /// unit of drag rate. For example, a rate x of 0.5 subtracts 90 degrees. The drag does nothing
    /// until the weapon appear and its role part exist.
    /// </summary>
    protected override void OnDrag(string id)
    {
        switch (id)
        {
        case "Image_Role":
            if (_weapon_appear == null)
                return;

            DragEventData drag_data = _cur_event_data.drag_data;

            Vector2 v = drag_data.GetDeltaDragRate();
            float adj_z = -v.x * 180f;

            GameObject role = _weapon_appear.GetPartAppear("part_role");
            if (role == null)
                return;
            
            GameObject ui_root = mygui_ext.FindChild(role, "pos/root", false, true);
            Vector3 euler_angles = ui_root.transform.localEulerAngles;
            euler_angles.z += adj_z;
            ui_root.transform.localEulerAngles = euler_angles;
            break;
        }
    }
}
