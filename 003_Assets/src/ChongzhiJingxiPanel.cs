/*
 * Shows one operating activity, found by menu type mysc, with its title, intro, reward list, a
 * countdown and a 3D preview of a pet, item or NvshenAppearData model. OnInit builds the
 * GuiAppearRoom that renders into the raw image, and OnTerm destroys it. OnShow requests activity
 * data, subscribes UpdateUI to two model events and calls it once, and OnHide removes those
 * handlers. UpdateUI rereads the activity on each call and hands its ext values to Update3DAppear.
 * The button either opens charging or sends a join request, depending on whether a reward is still
 * unfetched.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using mygui2;

public class ChongzhiJingxiPanel : MyPanel2 {
    /// <summary>
    /// Created in OnInit and destroyed in OnTerm; Update3DAppear uses it with no null check, so it
    /// must run between those two calls.
    /// </summary>
    GuiAppearRoom _room;
    List _item_list;

    public static void ShowGiftPanel()
    {
        ChongzhiJingxiPanel p = new ChongzhiJingxiPanel ();
        p.Show ();
    }

    protected override void OnInit()
    {
        base.OnInit ();

        _item_list = FindChild<List>("content_parent/item_list");

        _room = CustomRoom.CreateRoom<GuiAppearRoom>("MainCamera");
        _room.SetImage(FindChild<RawImage>("content_parent/rawImage"));
		_room.SetTouchArea (FindChild ("content_parent/open_3d"));
    }

    protected override void OnTerm()
    {
        // Returns early when there is no room, so a second OnTerm does nothing once _room is null.
        if (!_room)
            return;
        _room.Destroy ();
        _room = null;
    }

    protected override void OnShow()
    {
        PluginMM.ope_act_comm.model.SendGetOpeActMenus();
        PluginMM.ope_act_comm.model.SendGetOpeActivityAll();

        // These handlers are removed in OnHide; keeping the pair matched stops a second show from
        // adding UpdateUI twice.
        PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent += UpdateUI;
        PluginMM.ope_act_comm.model.ChOpeActivityUpEvent += UpdateUI;

        // Runs once now so data already held by the model is shown before either event fires.
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent -= UpdateUI;
        PluginMM.ope_act_comm.model.ChOpeActivityUpEvent -= UpdateUI;
    }

    void UpdateUI()
    {
        entity.OpeActivityItem info = PluginMM.opeActivity.GetEnJoinActItemByMenuType(TopMenuType2.mysc);
        bool hasReward = info != null;
        // With no active item the panel shows a tip and hides instead of drawing empty content.
        if (hasReward == false)
        {
            BaseMM.notice.ShowTip(Lang.GetString("778_show_ts"), false, false);
            Hide();
            return;
        }
            
        int end_time = info.c__voucher_etime;
		SetText ("content_parent/address", info.title);
		SetText ("other_parent/ts",info.intro);

        // True when no reward is left unfetched; only then is the get_item face shown and the
        // countdown to c__voucher_etime started under the key co_update_time, otherwise the task
        // with that key is stopped.
        bool fetched = !PluginMM.opeActivity.HasRewardUnFetch(TopMenuType2.mysc);
        if (fetched)
        {
            base.SetActive("content_parent/face/get_item", true);
			SetText (TEXT_ID.TITTTT3, Lang.GetString("778_show_img"));
            base.StartTask("co_update_time", _UpdateTime(end_time));
        }
        else
        {
            base.SetActive("content_parent/day_ct", false);
            base.SetActive("content_parent/face/get_item", false);
            base.StopTask("co_update_time");
			SetText (TEXT_ID.TITTTT3, Lang.GetString("778_show_img2"));
        }

        _item_list.UpdateItems<entity.EquipItem>(info.c__reward_equips, OnInitReward);

        // ext_value1 picks the preview kind (1 pet, 2 item, 3 NvshenAppearData); ext_value2 is
        // passed as Update3DAppear's value and ext_value3 as its partical_id.
        int type = info.ext_value1;
        int partical_id = info.ext_value2;
        int group = info.ext_value3;

        // A nonpositive kind or id hides the raw image and skips the preview.
        if (type <= 0 || partical_id <= 0)
        {
            Log.LogError("ChongZhiJinXi not post info, this err");
            base.SetActive("content_parent/rawImage", false);
            return;
        }

        base.SetActive("content_parent/rawImage", true);
        Update3DAppear(type, partical_id, group);
    }

    /// <summary>
    /// A type outside 1 to 3 changes only ViewType and leaves the previous appearance in the room.
    /// </summary>
    void Update3DAppear(int type, int value, int partical_id)
    {
        var view = _room;
        view.ViewType = AppearViewType.All;

        ObjAppearData data = null;
        switch (type)
        {
        case 1:
            var pet_data = new PetAppearData();
            data = pet_data;
            pet_data.SetBaseId(value);
            pet_data.partical_id = partical_id;
            view.SetAppearData(data);
            view.SetCameraAdjust(0.0f, 0.0f, 0.0f);
            view.RotateY = 0.0f;
            break;
        case 2:
            var item_data = new ItemAppearData();
            int prof = PluginMM.role.model.role.prof;
            // For this box id, the id used for the DB lookup is the one EquipUtils returns for the
            // role's prof.
            if (value == 21010096)
                value = EquipUtils.GetProfEquipIdFromBox(value, prof);
            entity.EquipBase equip = DB.EquipBaseMap[value];
            item_data.res_id = ConvertUtils.ToInt(equip.res_id);
            item_data.partical_id = partical_id;
            // Sort 1015 drops the particle and picks res_id by prof: one value for 1, one for 2, a
            // third for any other.
            if (equip.equip_sort_id == 1015)
            {
                item_data.partical_id = 0;
                if (prof == 1)
                    item_data.res_id = 34071990;
                else if (prof == 2)
                    item_data.res_id = 34072000;
                else
                    item_data.res_id = 34072010;
            }
            view.SetAppearData(item_data);

            // Checks run in order, so this id wins over its sort id; e.g. a sort 1015 item with
            // prof 2 gets camera (1.5, -19.62, 0) and target rotation (25, 180, 0).
            if (equip.id == 89000024)
            {
                view.SetCameraAdjust(3.0f, -18.0f, 0.0f);
                view.RotateY = 0.0f;
            }
            else if (equip.equip_sort_id == 1014)
            {
                view.SetCameraAdjust(-1.0f, -2.0f, 0.0f);
                view.RotateY = 180.0f;
            }
            else if (equip.equip_sort_id == 1015)
            {
                if (prof == 2)
                {
                    view.SetCameraAdjust(1.5f, -19.62f, 0.0f);
                    view.SetTargetRotate(25.0f, 180.0f, 0f);
                }
                else
                {
                    view.SetCameraAdjust(4.5f, -37.62f, 0.0f);
                    view.SetTargetRotate(0, 0, 0);
                }
            }
            else
            {
                view.SetCameraAdjust(0.0f, 0.0f, 0.0f);
                view.RotateY = 0.0f;
            }
            break;
        case 3:
            var person_data = new NvshenAppearData();
            data = person_data;
            person_data.SetBaseId(value);
            person_data.partical_id = partical_id;
            view.SetAppearData(data);
            view.SetCameraAdjust(0.0f, 1.48f, 0.0f);
            view.RotateY = 0f;
            break;
        }
    }

    IEnumerator _UpdateTime(int e_time)
    {
        while (true)
        {
            int now = TimeUtils.GetServerTimeSec();
            // Example: e_time 1000 and now 940 leave 60 seconds to format; at or past the end it
            // writes zeros, shows a tip, hides and ends the coroutine.
            int time = e_time - now;
            if (time <= 0)
            {
                SetText("content_parent/day_cd", "00:00:00");
                BaseMM.notice.ShowTip(Lang.GetString("778_show_ts"), false, false);
                base.Hide();
                yield break;
            }
            SetText("content_parent/day_cd", TimeUtils.Format_Time_By_Seconds(time, true));
            yield return 500;
        }
    }

    void OnInitReward(GameObject item, entity.EquipItem equip_info) {
        equip_ext.SetEquipBoxUI (item, equip_info.equip_id, equip_info.stack_num);
    }

    protected override void OnClick(string id){
        if (id == "btn") {
            // With nothing unfetched the button opens charging; otherwise it joins the current
            // activity.
            if (!PluginMM.opeActivity.HasRewardUnFetch(TopMenuType2.mysc)) {
                PluginMM.voucher.ShowCharge();
            } else {
                entity.OpeActivityItem info = PluginMM.opeActivity.GetEnJoinActItemByMenuType(TopMenuType2.mysc);
                // SendJoin is sent only when checkBagSize(true) returns false.
                if (!PluginMM.packageControl.model.checkBagSize(true))
                    PluginMM.ope_act_comm.model.SendJoin(info.activity_id, info.id, 1);
            }
			// The panel hides after either branch.
			Hide();
		} else if (id == "close_btn") {
			Hide();
	    } 
    }
}
