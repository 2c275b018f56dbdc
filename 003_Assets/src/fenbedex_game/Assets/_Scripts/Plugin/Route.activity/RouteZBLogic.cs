/*
 * A panel for a 20-slot equipment roulette: it fills the slots from the roulette detail table for
 * the active base, and shows how many draws each slot has left, a countdown to the event end, the
 * cost of one or ten draws, and a 3D weapon preview that can be rotated. OnShow subscribes to
 * model, package and reward-log events, and OnHide removes the same handlers. Draw requests go
 * from Choujiang to the model. When the model reports a reward, a coroutine steps a mask around
 * the slots until it stops on the won slot, then shows the reward panel. _is_play_anim blocks
 * clicks and draws while the spin runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using obj;

internal class RouteZBLogic : mygui2.UILogic
{
    /// <summary>
    /// Index (0–19) of the slot the mask sits on. Each spin starts from here, and the leave handler
    /// moves it to the won slot.
    /// </summary>
    private int _current_pos;
    private List<GameObject> _items_list = new List<GameObject>();
    private RouteActivityModel _model;
    private GameObject _mask;

    private ObjAppear _weapon_appear;
    private GuiSceneRoom _weapon_room;
    private List<entity.RouletteZBDetail> _current_equips;

    /// <summary>
    /// Static flag set in OnShow and cleared in OnHide, so other code can check it without a
    /// reference to the panel.
    /// </summary>
    public static bool Showing;
    private bool _is_play_anim;

    protected override void OnInit()
    {
        _model = PluginMM.route_act.model;
        _mask = FindChild("rane_012/Mask", false, true);

        _items_list.Clear();
        // The path is built as "bg0" plus i, so i=9 gives "bg09" and i=12 gives "bg012". List
        // index i-1 is the slot that sorted detail i-1 fills.
        for (int i = 1; i <= 20; i++)
        {
            _items_list.Add(FindChild(string.Format("rane_012/Scroll View/Grid/bg0{0}/bg02", i), false, true));
        }

        // The room renders its scene into the RawImage. The weapon preview is later attached to an
        // object found inside this scene, and OnTerm destroys the room.
        _weapon_room = CustomRoom.CreateRoom<GuiSceneRoom>("Room_234");
        _weapon_room.SetImage(FindChild<RawImage>("rane_012/SceneImage", false, true));
        _weapon_room.LoadScene("st_pub_big_007");
    }

    protected override void OnShow()
    {
        Showing = true;

        PluginMM.reward_ctrl.model.GetRewardLog(6);
        PluginMM.reward_ctrl.model.EventRandomLogUpdate += UpdateList;

        PluginMM.route_act.model.EventZBUpdate += UpdateUI;
        PluginMM.packageControl.model.OnPackageUpdate += UpdateUI;
        PluginMM.route_act.model.EventZBReward += HandleEventZBReward;
        _is_play_anim = false;

        _current_pos = 0;
        // The mask goes back to slot 0 on every show, matching _current_pos.
        _mask.transform.position = _items_list[0].transform.position;

        UpdateUI();
    }

    protected override void OnHide()
    {
        Showing = false;

        PluginMM.route_act.model.EventZBUpdate -= UpdateUI;
        PluginMM.route_act.model.EventZBReward -= HandleEventZBReward;
        PluginMM.packageControl.model.OnPackageUpdate -= UpdateUI;

        PluginMM.reward_ctrl.model.EventRandomLogUpdate -= UpdateList;
    }

    /// <summary>
    /// Releases the preview appearance and the room created for this panel.
    /// </summary>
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
    }

    private void UpdateUI()
    {
        // Nothing is drawn while the panel is hidden or before the model has roulette info.
        if (!Visible)
        {
            return;
        }
        if (_model.ZBInfo == null)
        {
            return;
        }

        // Collects the detail rows belonging to the active base. Exactly 20 are needed, one per
        // slot. Any other count logs an error and returns, leaving the slots, timer, costs and
        // preview as they were.
        _current_equips = new List<entity.RouletteZBDetail>();
        foreach (entity.RouletteZBDetail detail in DB.RouletteZBDetailList)
        {
            if (detail.item_id == _model.ZBInfo.base_id)
            {
                _current_equips.Add(detail);
            }
        }

        if (_current_equips.Count != 20)
        {
            Log.LogError("RouletteZBDetail count error, base_id: {0}", _model.ZBInfo.base_id);
            return;
        }
        // Ascending order_by fixes slot order. _PlayRewardEffect relies on the same list to turn a
        // reward into a slot index.
        _current_equips.Sort((a, b) => a.order_by - b.order_by);

        for (int i = 0; i < 20; i++)
        {
            entity.RouletteZBDetail equip = _current_equips[i];
            GameObject item = _items_list[i];
            GameObject box = item.FindChild("box_equip", false, true);

            int equip_id;
            // Profession 2 uses equip_id_2, profession 3 uses equip_id_3, and any other value uses
            // equip_id_1.
            if (PluginMM.role.model.role.prof == 2)
            {
                equip_id = equip.equip_id_2;
            }
            else if (PluginMM.role.model.role.prof == 3)
            {
                equip_id = equip.equip_id_3;
            }
            else
            {
                equip_id = equip.equip_id_1;
            }
            equip_ext.SetEquipBoxUI(box, equip_id, equip.once_num, 0, 2, true, false, true, -1);

            int count;
            if (_model.ZBUseTimes.ContainsKey(equip.id))
            {
                count = _model.ZBUseTimes[equip.id];
            }
            else
            {
                count = 0;
            }
            // Remaining equals totel_times minus the used count, and an id missing from ZBUseTimes
            // counts as 0 used. For example, totel 5 with 2 used shows "3/5". The box is grayed
            // once remaining reaches 0 or less.
            mygui_ext.SetText(box, "img_number/txt_number01", string.Format("{0}/{1}", equip.totel_times - count, equip.totel_times));
            UnityEngine.ugui_ext.SetGrayAll(box, equip.totel_times - count <= 0, true, false);

            // A quality of 0 is written back onto the detail entry as 1, so the sprite name
            // becomes img_quality1.
            if (equip.quality == 0)
            {
                equip.quality = 1;
            }
            mygui_ext.SetSprite(item, "bg_box_equip_quality/img_quality" + equip.quality.ToString());
        }

        // Countdown coroutine, started under a fixed name on every refresh.
        StartTask("route_zb_update_time", _UpdateTime(_model.ZBInfo.end_time));

        entity.RouletteZBBase equip_base = DB.RouletteZBBaseMap[_model.ZBInfo.base_id];
        int geted_id = equip_base.equip_id;
        int once_num = equip_base.equip_num;

        // hint is true when the base uses gold and function 178 is not open.
        bool hint = equip_base.is_use_gold == 1 && !PluginMM.func_open.IsFuncOpen(178);
        int geted_num = PluginMM.packageControl.model.GetEquipNumberByID(geted_id, false);
        entity.EquipBase equip_bast = DB.EquipBaseMap[geted_id];

        // If the player owns some of the consumed item, or hint is false, the cost shows the item
        // with per-draw and ten-draw amounts plus the owned count. Otherwise it shows a gold
        // price. For example, unit price 20 with equip_num 2 shows 40 and 400.
        if (geted_num > 0 || !hint)
        {
            SetText("txt_cost_one", Lang.GetString("route_zb_cost", equip_bast.rich_text, once_num, geted_num));
            SetText("txt_cost_ten", Lang.GetString("route_zb_cost", equip_bast.rich_text, once_num * 10, geted_num));
        }
        else
        {
            int price = PluginMM.equipControl.model.GetEquipPrice(geted_id) * once_num;
            SetText("txt_cost_one", string.Format("{0}", price));
            SetText("txt_cost_ten", string.Format("{0}", price * 10));
        }

        Init3DWeapon(equip_base);
    }

    private void HandleEventZBReward(PackRoulette.equip t1)
    {
        StartTask("route_zb_reward_effect", _PlayRewardEffect(t1));
    }

    private IEnumerator _PlayRewardEffect(PackRoulette.equip equip_info)
    {
        // Position of the won detail in the sorted slot list, which is the slot the spin must stop
        // on.
        int end_pos = _current_equips.IndexOf(DB.RouletteZBDetailMap[equip_info.id]);

        // The handler registered with Task.SetLeave parks the mask position at end_pos, clears the
        // animation flag and refreshes the UI.
        Task.SetLeave(() =>
        {
            _current_pos = end_pos;
            _is_play_anim = false;
            UpdateUI();
        });
        _is_play_anim = true;

        int cur_pos = _current_pos;
        int for_num = 2;

        // Forward distance to the target, wrapped into 0..19, plus two full laps. For example,
        // going from slot 15 to slot 3 gives 3-15=-12, then +20=8, then +40=48 steps.
        int loop_num = end_pos - cur_pos;
        if (loop_num < 0)
        {
            loop_num += 20;
        }
        loop_num += 20 * for_num;

        int add_time;

        for (int i = 1; i <= loop_num; i++)
        {
            cur_pos++;
            if (cur_pos >= _items_list.Count)
            {
                cur_pos = 0;
            }

            _mask.transform.position = _items_list[cur_pos].transform.position;

            // Delay per step. The first five steps use 250, 200, 150, 100 and 50. Middle steps use
            // 50. When fewer than 5 steps remain, the delay is (6-remaining)*150, giving 300, 450,
            // 600, 750 and 900 on the last step, so the spin slows before it stops.
            add_time = 50;
            if (i <= 5)
            {
                add_time = (6 - i) * 50;
            }
            else if (loop_num - i < 5)
            {
                add_time = (6 - (loop_num - i)) * 150;
            }

            yield return add_time;
        }

        // After the spin, the won equipment is shown as a single reward entry.
        List<entity.EquipItem> equip_list = new List<entity.EquipItem>();
        equip_list.Add(new entity.EquipItem()
        {
            equip_id = equip_info.equip_id,
            stack_num = equip_info.equip_num
        });
        CommonRewardPanel.ShowSimplePanel("", equip_list, null, true, "", mygui2.PanelDepth.Top);
    }

    private IEnumerator _UpdateTime(int e_time)
    {
        int now_time;
        int s_time;
        while (true)
        {
            // Remaining seconds are recomputed against server time on every pass. At 0 or below,
            // the end text is shown and the loop stops. Otherwise the formatted time is shown and
            // the loop waits 500.
            now_time = TimeUtils.GetServerTimeSec();
            s_time = e_time - now_time;

            if (s_time <= 0)
            {
                SetText("img_number/txt_number01", Lang.GetString("30053317"));
                yield break;
            }
            else
            {
                SetText("img_number/txt_number01", TimeUtils.Format_Time_By_Seconds(s_time, true));
            }
            yield return 500;
        }
    }

    private void Init3DWeapon(entity.RouletteZBBase equip)
    {
        // Any profession other than 1 or 2 uses this m_01 root, the same as profession 3.
        string root_name = "m_01/fx_root_asb_m_n";
        switch (PluginMM.role.model.role.prof)
        {
            case 1:
                root_name = "h_01/fx_root_asb_h_n";
                break;
            case 2:
                root_name = "f_1/fx_root_asb_f_n";
                break;
            case 3:
                root_name = "m_01/fx_root_asb_m_n";
                break;
        }
        StartTask("route_zb_weapon_root", _WaitWeaponRoot(root_name, equip));
    }

    private IEnumerator _WaitWeaponRoot(string root_name, entity.RouletteZBBase equip)
    {
        // The scene loads asynchronously in the room, so the root is polled every 30 until it
        // exists.
        GameObject m_WeaponModel = _weapon_room.FindObject(root_name);
        while (m_WeaponModel == null)
        {
            yield return 30;
            m_WeaponModel = _weapon_room.FindObject(root_name);
        }

        ItemAppearData appearData = new ItemAppearData();

        int show_id = 0;

        // The model id is the first entry of the profession's show list: 1 uses show_ids_1, 2 uses
        // show_ids_2, and any other uses show_ids_3. It stays 0 if the list is null or empty.
        switch (PluginMM.role.model.role.prof)
        {
            case 1:
                if (equip.show_ids_1 != null && equip.show_ids_1.Count > 0)
                {
                    show_id = ConvertUtils.ToInt(equip.show_ids_1[0].ToString());
                }
                break;
            case 2:
                if (equip.show_ids_2 != null && equip.show_ids_2.Count > 0)
                {
                    show_id = ConvertUtils.ToInt(equip.show_ids_2[0].ToString());
                }
                break;
            default:
                if (equip.show_ids_3 != null && equip.show_ids_3.Count > 0)
                {
                    show_id = ConvertUtils.ToInt(equip.show_ids_3[0].ToString());
                }
                break;
        }

        appearData.res_id = show_id;

        appearData.model_quality = ObjModelQuality.High;

        // UpdateUI runs on every model or package update, so the earlier preview is destroyed
        // before a new one is attached.
        if (_weapon_appear != null)
        {
            _weapon_appear.Destroy(false);
        }

        _weapon_appear = ObjUtils.CreateAppear(appearData);
        _weapon_appear.Init(m_WeaponModel, true);
        _weapon_appear.SetData(appearData, null);
    }

    private void UpdateList()
    {
        // Only log entries whose obtained equipment has quality 7 or higher are listed. A null or
        // empty log leaves the list as it is.
        var log = PluginMM.reward_ctrl.model.GetRandomLog(6);
        List<PackShop.random_log> data = new List<PackShop.random_log>();
        if (log == null || log.Count <= 0)
        {
            return;
        }

        using (List<PackShop.random_log>.Enumerator i = log.GetEnumerator())
        {
            while (i.MoveNext())
            {
                if (DB.EquipBaseMap[i.Current.geted_id].quality >= 7)
                {
                    data.Add(i.Current);
                }
            }
        }

        FindChild<List>("list_chat", false, true).UpdateItems<PackShop.random_log>(data, OnInitLogItem, 0);
    }

    private void OnInitLogItem(GameObject item, PackShop.random_log log)
    {
        string prefix;
        int quality;

        string text;

        prefix = null;
        quality = 0;

        var equip = DB.EquipBaseMap[log.geted_id];

        prefix = equip.title;
        quality = equip.quality;

        // The equipment title is colored by its quality, then placed with the player nick and
        // count into the localized line.
        var style = EntityUtils.GetColorStyleByQuality(quality);
        prefix = HtmlUtils.SetColor(prefix, style);
        text = Lang.GetString("30026444", log.nick, prefix, log.geted_num);

        item.SetText("RichText", text);
    }

    protected override void OnClick(string id)
    {
        // Clicks are ignored while the spin plays, so no new draw can start mid-animation.
        if (_is_play_anim)
        {
            return;
        }

        if (id == null)
        {
            return;
        }

        if (id == "GuiButton")
        {
            Choujiang(1);
            return;
        }

        if (id == "GuiButtonTen")
        {
            Choujiang(10);
            return;
        }

        if (id == "img_help")
        {
            PluginMM.reward_ctrl.ShowRewardLog(6);
            return;
        }
    }

    public void Choujiang(int times)
    {
        Action t_act = null;

        // At most one draw request per 1000 under this key.
        if (!TimeUtils.CheckFreq("route_zb_choujiang", 1000))
        {
            return;
        }

        if (_is_play_anim)
        {
            return;
        }

        int act_time = times;

        var equip_base = DB.RouletteZBBaseMap[_model.ZBInfo.base_id];
        int geted_id = equip_base.equip_id;

        // need_num is equip_num times the draw count. If enough items are owned, the draw goes
        // straight to the model. If not and hint is true, a confirm dialog asks for price times
        // the shortfall, for example 20 × (10-4) = 120. Otherwise the player is sent to the shop
        // tip when function 178 is open, or shown a notice.
        int need_num = equip_base.equip_num * act_time;

        bool hint = equip_base.is_use_gold == 1 && !PluginMM.func_open.IsFuncOpen(178);

        int geted_num = PluginMM.packageControl.model.GetEquipNumberByID(geted_id, false);

        bool enough = need_num <= geted_num;

        if (enough || hint)
        {
            if (enough)
            {
                _model.DoRouteZB(act_time);
            }
            else
            {
                int price = PluginMM.equipControl.model.GetEquipPrice(geted_id);
                price *= need_num - geted_num;
                t_act = () => _model.DoRouteZB(act_time);
                CommonMessagePanel.ShowYesNo("", Lang.GetString("30021858", TipsUtils.GetConsumeTips(price, true), act_time), t_act, null, "", 0);
            }
        }
        else
        {
            if (PluginMM.func_open.IsFuncOpen(178))
            {
                PluginMM.shop.model.GoActiveShopTip(geted_id);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("30023761"), false, false);
            }
        }
    }

    protected override void OnDrag(string id)
    {
        // Rotation only applies to the weapon image, and only once a preview exists.
        if (id != "img_3dWeapon" || _weapon_appear == null)
        {
            return;
        }

        UnityEngine.EventSystems.DragEventData t_data = _cur_event_data.drag_data;
        UnityEngine.Vector2 scl = t_data.GetDeltaDragRate();
        // The horizontal drag rate maps to degrees. For example, a rate of 0.5 turns the model by
        // -90 around its local z axis.
        float vol = -scl.x * 180;

        GameObject go = _weapon_appear.GetPartAppear("fx_root_n");
        if (go == null)
        {
            return;
        }

        GameObject model = go.FindChild("m_model", false, true);

        Vector3 eulerAngles = model.transform.localEulerAngles;
        eulerAngles.z = eulerAngles.z + vol;

        model.transform.localEulerAngles = eulerAngles;
    }
}
