/*
 * Drives a scrollable world map panel for a mineral war mode. When shown, it lays out every city
 * node from the model's war_info, places the player's location marker and mineral button, sets up
 * the help-invite widgets and a red-dot flag, then requests enemy and xuanshang data. OnUpdate
 * sends a new xuanshang request at most once every five seconds. The static updateXuanshang
 * toggles the enemy and xuanshang buttons under any root it is given. Clicks are routed by id to
 * model actions, and city clicks recover the city id from the parent node's name.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
internal class MineralWarWorldPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Time.time at which OnUpdate next sends a xuanshang request. It starts at 0, so the first
    /// update after creation sends at once.
    /// </summary>
    private float _time_check_data;
    /// <summary>
    /// Set after the first automatic scroll to the player's city and cleared in OnShow, so the view
    /// jumps there once per show instead of on every refresh.
    /// </summary>
    private bool _has_move_to_my_city;
    private UnityEngine.UI.ScrollRect _ui_world_view;
    private UnityEngine.RectTransform _ui_city_list;
    private UnityEngine.RectTransform _ui_cur_loc;
    private UnityEngine.GameObject _ui_btn_list;
    private UnityEngine.GameObject _ui_desc;
    private UnityEngine.UI.Button _ui_invite_btn;
    private UnityEngine.GameObject _ui_invite_msg;
    private MoneyBarLogic _money_bar;

    /// <summary>
    /// Every UI path, click id and format key in this panel comes from this integer-keyed helper
    /// rather than from a literal.
    /// </summary>
    private static string Txt(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }

    private void RestoreMovementType()
    {
        _ui_world_view.movementType = UnityEngine.UI.ScrollRect.MovementType.Clamped;
    }

    private void updateXuanshangEvent()
    {
        // While hidden, the panel's buttons are left untouched.
        if (!base.Visible)
        {
            return;
        }

        updateXuanshang(base.gameObject);
    }

    protected override void OnUpdate()
    {
        float now = Time.time;
        if (!(now >= _time_check_data))
        {
            return;
        }

        // Pushes the next request five seconds ahead. For example, a check at 12.3 s sends now and
        // skips every frame until 17.3 s.
        _time_check_data = now + 5f;
        PluginMM.minera_war.model.SendGetXuanshang();
    }

    protected override void OnInit()
    {
        _ui_world_view = base.FindChild<UnityEngine.UI.ScrollRect>(Txt(417278), false, true);
        _ui_city_list = mygui_ext.FindChild<UnityEngine.RectTransform>(_ui_world_view, Txt(417302), false, true);
        _ui_cur_loc = mygui_ext.FindChild<UnityEngine.RectTransform>(_ui_world_view, Txt(414866), false, true);
        _ui_btn_list = base.FindChild(Txt(417336), false, true);
        _ui_desc = base.FindChild(Txt(232298), false, true);
        _ui_invite_btn = base.FindChild<UnityEngine.UI.Button>(Txt(417356), false, true);
        _ui_invite_msg = base.FindChild(Txt(417402), false, true);
    }

    protected override void OnShow()
    {
        // Cleared before UpdateSelf runs so that this show scrolls to the player's city once.
        _has_move_to_my_city = false;
        // These refreshes draw whatever war_info already holds. The requests sent below supply
        // newer data afterwards.
        UpdateCity();
        UpdateHelp();
        UpdateSelf();
        UpdateRedDot();
        PluginMM.minera_war.model.SendGetEnemy();
        PluginMM.minera_war.model.SendGetXuanshang();
        updateXuanshang(base.gameObject);
        // Paired with the unregister call in OnHide.
        PluginMM.minera_war.RegisterNotice(mineral_war.NoticeReason.WorldPanel, true);
    }

    /// <summary>
    /// Takes the root as object and casts it to GameObject. It does nothing if the feature is
    /// closed or the root child is absent. Both buttons are hidden first and then shown only for
    /// non-empty lists. For example, three xuanshang entries show that button with the label "3".
    /// </summary>
    public static void updateXuanshang(object prentGO)
    {
        if (!MineralWarModel.isXuanshangOpen())
        {
            return;
        }

        MineralWarModel model = PluginMM.minera_war.model;
        UnityEngine.GameObject root = mygui_ext.FindChild((UnityEngine.GameObject)prentGO, Txt(417448), false, false);
        if (root == null)
        {
            return;
        }

        root.SetActive(true);
        UnityEngine.GameObject enemy_btn = mygui_ext.FindChild(root, Txt(415488), false, true);
        enemy_btn.SetActive(false);
        UnityEngine.GameObject xuanshang_btn = mygui_ext.FindChild(root, Txt(415458), false, true);
        xuanshang_btn.SetActive(false);

        if (model.enemy_list != null && model.enemy_list.Count > 0)
        {
            enemy_btn.SetActive(true);
        }

        if (model.xuanshang_list == null || model.xuanshang_list.Count <= 0)
        {
            return;
        }

        xuanshang_btn.SetActive(true);
        UnityEngine.GameObject count_label = mygui_ext.FindChild(xuanshang_btn, Txt(13556), false, true);
        int count = model.xuanshang_list.Count;
        mygui_ext.SetText(count_label, count.ToString());
    }

    protected override void OnHide()
    {
        PluginMM.minera_war.RegisterNotice(mineral_war.NoticeReason.WorldPanel, false);
        // Leaves for the previous scene only when no scene change is already under way and the
        // mineral war scene is active.
        if (PluginMM.scene.IsEntering || !PluginMM.minera_war_scene.IsActive)
        {
            return;
        }

        PluginMM.scene.MoveToLastScene();
    }

    public override bool OnPressBack()
    {
        return true;
    }

    protected override bool ProcessDefaultClick(string id)
    {
        // For this id, the scene is left only while the war scene is active. Otherwise the base
        // handler decides.
        if (id == Txt(258894) && PluginMM.minera_war_scene.IsActive)
        {
            PluginMM.scene.MoveToLastScene();
            return true;
        }

        return base.ProcessDefaultClick(id);
    }

    private void UpdateRedDot()
    {
        if (!base.Visible)
        {
            return;
        }

        // Adds or removes the same flag target, keyed on red-flag id 105 in the red-flag model.
        if (PluginMM.redflag.model.IsHasRedFlag(105))
        {
            mygui2.UILogic.AddFlag(Txt(417470), mygui2.FlagType.RedDot, (object)null, true, -15f, -6f);
        }
        else
        {
            mygui2.UILogic.RemoveFlag(Txt(417470));
        }
    }

    /// <summary>
    /// Walks every child of the city list whose name has the city prefix. With no war_info, every
    /// such node is hidden. A node whose city is not found in war_info is also hidden. The
    /// description line appears only when some city is owned by the player's gang.
    /// </summary>
    private void UpdateCity()
    {
        if (!base.Visible)
        {
            return;
        }

        mineral_war.WarInfo war_info = PluginMM.minera_war.model.war_info;
        string my_gang_uk = war_info != null ? war_info.my_gang_uk : null;
        mineral_war.CityInfo my_city = null;
        for (int index = 0; index < _ui_city_list.childCount; index++)
        {
            UnityEngine.Transform child = _ui_city_list.GetChild(index);
            string child_name = child.name;
            if (!child_name.StartsWith(Txt(417554)))
            {
                continue;
            }

            if (war_info == null)
            {
                mygui_ext.SetActive(child, false);
                continue;
            }

            // Skips the first five characters of the node name and parses the rest as the city id.
            // int.Parse throws if the remainder is not numeric.
            int city_id = int.Parse(child_name.Substring(5));
            mineral_war.CityInfo city = war_info.FindCityById(city_id);
            if (city == null)
            {
                mygui_ext.SetActive(child, false);
                continue;
            }

            // If several cities match the player's gang, the last one in child order becomes
            // my_city. The null check means nothing matches when war_info carries no gang key.
            if (my_gang_uk != null && city.city.own_gang_uk == my_gang_uk)
            {
                my_city = city;
            }

            mygui_ext.SetActive(child, true);
            UpdateCity(child.gameObject, city, war_info);
        }

        if (my_city == null)
        {
            _ui_desc.SetActive(false);
            return;
        }

        entity.MineralWarCity cbase = my_city.cbase;
        string income = my_city.GetOwnerGangIncomeDesc(1);
        // The description is formatted from the owned city's title and its owner-gang income text.
        string desc = Lang.GetString(Txt(417568), new object[] {cbase.title, income});
        _ui_desc.SetActive(true);
        mygui_ext.SetText(_ui_desc, Txt(216400), desc);
    }

    /// <summary>
    /// Fills one city node. The city sprite name is a prefix plus the quality number, so quality 3
    /// yields the prefix followed by "3". The gang node is hidden when the city has no owner, and a
    /// missing badge value falls back to 0. Event id 0 turns the event effect off. Any other id
    /// looks up its effect in DB.MineralWarEventMap. The drop indicator and its effect both follow
    /// war_info.HasDrop for this city.
    /// </summary>
    private void UpdateCity(UnityEngine.GameObject go, mineral_war.CityInfo data, mineral_war.WarInfo war_indo)
    {
        UnityEngine.GameObject city_node = mygui_ext.FindChild(go, Txt(85410), false, true);
        UnityEngine.GameObject gang_node = mygui_ext.FindChild(city_node, Txt(82364), false, true);
        string sprite = Txt(417618) + data.cbase.quality;
        mygui_ext.SetSprite(city_node, Txt(414940), sprite);
        mygui_ext.SetText(city_node, Txt(417664), data.cbase.title);

        if (string.IsNullOrEmpty(data.city.own_gang_uk))
        {
            gang_node.SetActive(false);
        }
        else
        {
            int badge = data.city.own_gang_badge ?? 0;
            string badge_sprite = GangUtil.GetBadgeSpriteId_HeadInfo(badge);
            gang_node.SetActive(true);
            mygui_ext.SetText(gang_node, Txt(18876), data.city.own_gang_title);
            mygui_ext.SetSprite(gang_node, Txt(417708), badge_sprite);
        }

        int event_id = data.city.event_id ?? 0;
        if (event_id == 0)
        {
            ItemEffectUtils.SetItemEffect(go, Txt(417730), Txt(417752), (string)null, false);
        }
        else
        {
            entity.MineralWarEvent event_cfg = DB.MineralWarEventMap[event_id];
            ItemEffectUtils.SetItemEffect(go, Txt(417730), Txt(417752), event_cfg.effect_id1, true);
        }

        bool has_drop = war_indo.HasDrop(data.city.id);
        mygui_ext.SetActive(go, Txt(417780), has_drop, true);
        ItemEffectUtils.SetItemEffect(go, Txt(417780), Txt(417806), Txt(417830), has_drop);
    }

    /// <summary>
    /// Both invite widgets start hidden. A helped_ch entry takes priority and shows its nick in the
    /// message. Otherwise the invite button appears whenever help_reqs is non-null, even if the
    /// list is empty.
    /// </summary>
    private void UpdateHelp()
    {
        if (!base.Visible)
        {
            return;
        }

        List<PackMineralWar.help> help_reqs = null;
        PackMineralWar.mineral_owner helped_ch = null;
        mineral_war.WarInfo war_info_0 = PluginMM.minera_war.model.war_info;
        if (war_info_0 != null)
        {
            help_reqs = war_info_0.help_reqs;
            helped_ch = war_info_0.helped_ch;
        }

        mygui_ext.SetActive(this._ui_invite_btn, false);
        _ui_invite_msg.SetActive(false);

        if (helped_ch != null)
        {
            _ui_invite_msg.SetActive(true);
            string msg = Lang.GetString(Txt(417850), new object[] {helped_ch.nick});
            mygui_ext.SetText(this._ui_invite_msg, Txt(216400), msg);
            return;
        }

        if (help_reqs == null)
        {
            return;
        }

        mygui_ext.SetActive(this._ui_invite_btn, true);
    }

    /// <summary>
    /// Places the current-location marker, sets the mineral button's icon and live timer, and
    /// triggers the one-time scroll to the player's city.
    /// </summary>
    private void UpdateSelf()
    {
        if (!base.Visible)
        {
            return;
        }

        int city_id = 0;
        PackMineralWar.mineral my_mineral = null;
        mineral_war.WarInfo war_info = PluginMM.minera_war.model.war_info;
        if (war_info != null)
        {
            city_id = war_info.my_cur_city_id;
            my_mineral = war_info.my_own_mineral;
        }

        // The marker sits at x = -4000, away from the cities, unless the current city's node is
        // found below.
        _ui_cur_loc.anchoredPosition = new Vector2(-4000f, 0f);
        if (city_id != 0)
        {
            UnityEngine.Transform city = _ui_city_list.FindChild(Txt(417554) + city_id);
            if (city == null)
            {
                // A non-zero city id with no matching node is logged, and the marker stays parked.
                Log.LogError(Txt(417896), new object[] {city_id});
            }
            else
            {
                _ui_cur_loc.anchoredPosition = (city.transform as RectTransform).anchoredPosition;
            }
        }

        UnityEngine.GameObject mineral_btn = mygui_ext.FindChild(_ui_btn_list, Txt(417960), false, true);
        UnityEngine.UI.Image icon = mygui_ext.FindChild<UnityEngine.UI.Image>(mineral_btn, Txt(217378), false, true);
        // Without an owned mineral, the icon is grayed with a fixed sprite. With one, the icon is
        // colored and the sprite name is a prefix plus the mineral's configured quality.
        if (my_mineral == null)
        {
            ugui_ext.SetGray(icon, true);
            mygui_ext.SetSprite(icon, Txt(417992));
        }
        else
        {
            entity.MineralWarMineral mineral_cfg = DB.MineralWarMineralMap[my_mineral.id];
            ugui_ext.SetGray(icon, false);
            mygui_ext.SetSprite(icon, Txt(414956) + mineral_cfg.quality);
        }

        UnityEngine.UI.Text time_text = mygui_ext.FindChild<UnityEngine.UI.Text>(mineral_btn, Txt(39040), false, true);
        // GetMineralTime receives my_mineral as its data argument, which may be null.
        mygui_ext.SetDynText(time_text, new mygui2.GetDynTextHandler(GetMineralTime), (object)my_mineral, 0.5f);

        // Scrolling happens only with a known city and only once per show, because the flag is set
        // before the move.
        if (city_id == 0 || _has_move_to_my_city)
        {
            return;
        }

        _has_move_to_my_city = true;
        MoveToCity(city_id);
    }

    /// <summary>
    /// Returns a localized fixed text when there is no mineral. Otherwise it returns the seconds
    /// left until owner.end_time measured against server time. For example, end_time 1000 and now
    /// 940 give 60 seconds, which are then formatted.
    /// </summary>
    private static string GetMineralTime(object text, object data)
    {
        PackMineralWar.mineral mineral = data as PackMineralWar.mineral;
        if (mineral == null)
        {
            return Lang.GetString(Txt(418038));
        }

        int now = TimeUtils.GetServerTimeSec();
        int remain = (int)mineral.owner.end_time - now;
        return TimeUtils.Format_Time_By_Seconds(remain, true);
    }

    /// <summary>
    /// Does nothing if no node has the city's name. Otherwise the movement type is switched to
    /// Elastic for the scroll, and RestoreMovementType sets it back to Clamped after a 1000 ms
    /// delayed call.
    /// </summary>
    private void MoveToCity(int city_id)
    {
        string city_name = Txt(417554) + city_id;
        UnityEngine.Transform city = _ui_city_list.FindChild(city_name);
        if (city == null)
        {
            return;
        }

        _ui_world_view.movementType = ScrollRect.MovementType.Elastic;
        Task.DelayCall(Txt(418078), 1000, new Action(RestoreMovementType));
        _ui_world_view.MoveToTarget(city.gameObject, true, true);
    }

    protected override void OnClick(string id)
    {
        // Clicks with a null id are ignored.
        if (id == null)
        {
            return;
        }

        if (id == Txt(341940))
        {
            PluginMM.minera_war.ShowShop();
        }
        else if (id == Txt(418106))
        {
            PluginMM.minera_war.ShowReport();
        }
        else if (id == Txt(417960))
        {
            PluginMM.minera_war.ShowMyMineral();
        }
        else if (id == Txt(328312))
        {
            PluginMM.minera_war.ShowHelpReqs();
        }
        else if (id == Txt(418130))
        {
            PluginMM.minera_war.CancelHelp();
        }
        else if (id == Txt(85410) || id == Txt(417780))
        {
            // The clicked element sits directly under the city entry, so the city id comes from
            // the parent's name using the same five-character skip as UpdateCity.
            int city_id = int.Parse(((UnityEngine.Component)this._cur_sender).transform.parent.name.Substring(5));
            if (id == Txt(85410))
            {
                PluginMM.minera_war.ShowCity(city_id, 0, 0, 0, 0);
            }
            else
            {
                PluginMM.minera_war.FetchBox(city_id);
            }
        }
        else if (id == Txt(415458))
        {
            PluginMM.minera_war.showxuanshangListpanel();
        }
        else if (id == Txt(415488))
        {
            PluginMM.minera_war.showEnemyListPanel();
        }
    }
}
