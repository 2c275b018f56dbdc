/*
 * Shows the champion team for one level zone: a ranking line for the player's own team, a title,
 * five member slots in a list, and appearance models that a room renders onto a RawImage. OnInit
 * looks up the widgets and creates the room. OnShow subscribes UpdateUI to two model events and
 * OnHide removes them, so the view redraws whenever champion or own-team data arrives. The zone
 * key starts at -999, is taken from the own team on first data (or set to -1 when the team has
 * none), and after that changes only through the zone picker handled in OnClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using System.Runtime.CompilerServices;

public class BTZhanshiLogic : UILogic
{
    /// <summary>
    /// Shared best-team model taken in OnInit; all data, both update events and the champion
    /// request come from it.
    /// </summary>
    private BestTeamModel _model;

    private RawImage _room_img;
    private List _role_list;
    private List _saiqu_list;

    private GuiMultiAppearRoom _room;

    /// <summary>
    /// -999 means not chosen yet for this showing; -1 stands for a team without a level key and for
    /// the extra entry in the zone picker.
    /// </summary>
    private int _level_key;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        _model = PluginMM.best_team.model;
        this._room_img = this.FindChild<RawImage>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(333338), false, true);
        this._role_list = this.FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(551032), false, true);
        this._saiqu_list = this.FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646548), false, true);
        this._room = CustomRoom.CreateRoom<GuiMultiAppearRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392284));
        this._room.SetImage(this._room_img);
        this._room.SetCameraOrtho(2f, 0.1f, 20f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        _room_img = null;
        _role_list = null;
        // The room is created by this logic in OnInit, so it is destroyed here instead of only
        // being dropped.
        if(_room != null) _room.Destroy();
        _room = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646572), false);
        // Reset so that each showing reads the own team's zone again through InitLevelKey instead
        // of keeping a zone picked earlier.
        this._level_key = -999;
        _model.EventChampionUpdate += new Action(this.UpdateUI);
        this._model.EventSelfTeamUpdate += new Action(this.UpdateUI);
        this.UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        // A new delegate for the same target and method compares equal, so this removes the one
        // added in OnShow.
        _model.EventChampionUpdate -= new Action(this.UpdateUI);
        this._model.EventSelfTeamUpdate -= new Action(this.UpdateUI);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitLevelKey()
    {
        // Fills the key once per showing; with SelfTeam or Config still missing it stays -999, so
        // the next update event tries again.
        if(_level_key != -999) return;
        if (this._model.SelfTeam == null || this._model.Config == null)
        {
            return;
        }
        PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO team = this._model.SelfTeam;
        if (team.team_info == null || !team.team_info.level_key.HasValue)
        {
            this._level_key = -1;
        }
        else
        {
            this._level_key = team.team_info.level_key.Value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        if (this._model.SelfTeam == null)
        {
            // Nothing is drawn, and the key is not chosen, until own-team data exists.
            return;
        }
        this.InitLevelKey();
        // Rank text: no level key gives one fixed message; otherwise top_n of 0 or less, 1, 2 and
        // anything higher each get their own string. For example, top_n 5 formats the zone string
        // together with 5.
        if ((this._model.SelfTeam.team_info != null) && this._model.SelfTeam.team_info.level_key.HasValue)
        {
            int top_n = this._model.SelfTeam.team_info.top_n;
            if (top_n <= 0)
            {
                this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(593462), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646790)));
            }
            else if (top_n == 1)
            {
                this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(593462), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646636), new object[] { this._model.GetSelfSaiquString() }));
            }
            else if (top_n == 2)
            {
                this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(593462), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646694), new object[] { this._model.GetSelfSaiquString() }));
            }
            else
            {
                this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(593462), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646748), new object[] { this._model.GetSelfSaiquString(), this._model.SelfTeam.team_info.top_n }));
            }
        }
        else
        {
            this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(593462), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646586)));
        }

        // If Config was not yet loaded, the key is still -999 at this point, and that is the key
        // looked up and requested.
        if (!this._model.ChampionInfo.ContainsKey(this._level_key))
        {
            // Requests the missing entry and stops; the champion update event calls UpdateUI again
            // once the entry is cached.
            this._model.GetZhanshiInfo(this._level_key);
            return;
        }

        PackBestTeam.PKB2C_BEST_TEAM_SHOW_CHAMPION pk = this._model.ChampionInfo[this._level_key];
        List<PackBestTeam.team_member> members = pk.members;
        this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(645336), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(270906), this._model.GetSaiquString(this._level_key), pk.title));
        // Pads the list to five slots with empty members. With 3 members, 2 are added. With more
        // than 5, n is negative and nothing is added. The list belongs to the cached entry, so it
        // keeps the padding and later calls add nothing.
        int n = 5 - members.Count;
        for (int i = 1; i <= n; i++)
        {
            members.Add(new PackBestTeam.team_member());
        }
        this._role_list.UpdateItems<PackBestTeam.team_member>(members, new Action<GameObject, PackBestTeam.team_member>(this.UpdateMember), 0);
        // Layouts are rebuilt first so that the slot positions read below are current before they
        // are projected onto the image.
        this._role_list.RebuildSelfLayout(true);
        this._room_img.RebuildSelfLayout(true);

        RectTransform img_trans = this._room_img.transform as RectTransform;
        for (int i = 0; i < this._role_list.ItemCount; i++)
        {
            GameObject item = this._role_list.GetItem(i);
            PackBestTeam.team_member member = mygui_ext.GetData(item) as PackBestTeam.team_member;
            // One appearance key per slot index, so each slot reuses or replaces its own model.
            string appear_key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(378996) + i;
            if (member.appear_base_data != null)
            {
                Transform trans2 = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(364876), false, true).transform;
                // Converts the slot's child position into the image's space, then into a view
                // position for the room's camera.
                Vector3 pos = TransformUtils.CalculatePos2(trans2, Vector3.zero, img_trans);
                Vector2 viewPos = TransformUtils.GetViewPos(img_trans, pos);
                RoleAppearData data2 = RoleAppearData.FromTeamAppear(member.appear_base_data);
                data2.horse_id = 0;
                this._room.SetAppearPos(appear_key, viewPos, Vector3.zero, 10f, 0f, false);
                this._room.SetAppearData(appear_key, data2, 1f);
            }
            else
            {
                // Empty slots clear any model left at that index by an earlier zone.
                this._room.ClearAppear(appear_key);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateMember(GameObject go, PackBestTeam.team_member data)
    {
        // The member is stored on the item so that UpdateUI can read it back with GetData to place
        // models. It is also stored on a child, which is hidden when the member has appearance
        // data.
        mygui_ext.SetData(go, data);
        mygui_ext.SetData(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248222), false, true), data);
        if (data.appear_base_data != null)
        {
            mygui_ext.SetActive(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414490), true, true);
            Text text = mygui_ext.FindChild<Text>(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(350196), false, true);
            text.text = data.nick;
            text.supportRichText = true;
            mygui_ext.SetText(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586858), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586832), new object[] { data.fc }));
            mygui_ext.SetActive(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248222), false, true);
        }
        else
        {
            mygui_ext.SetActive(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414490), false, true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string str)
    {
        // Picker items are matched by prefix. The level_zone_conf stored by OnInitZone is read
        // from the clicked sender. The zone is switched, the picker is emptied and hidden, and the
        // view is redrawn for the new key.
        if (str.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646840)))
        {
            PackBestTeam.level_zone_conf data = mygui_ext.GetData(_cur_sender) as PackBestTeam.level_zone_conf;
            _level_key = data.level_key;
            _saiqu_list.RemoveAllItems(false);
            this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646572), false);
            UpdateUI();
            return;
        }
        if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646864))
        {
            this.ShowSaiquList();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowSaiquList()
    {
        GameObject go = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646572), false, true);
        // Acts as a toggle: a second press while the picker is open only closes it.
        if (ugui_ext.IsActive(go))
        {
            this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646572), false);
            return;
        }
        List<PackBestTeam.level_zone_conf> lst = new List<PackBestTeam.level_zone_conf>();
        // Lists every configured zone except the current one, and adds a -1 entry unless -1 is
        // already current. With the key at -1 and no other zones configured, the list is empty and
        // only a tip is shown.
        foreach (PackBestTeam.level_zone_conf conf in this._model.Config.level_zone)
        {
            if (conf.level_key == this._level_key)
            {
                continue;
            }
            lst.Add(conf);
        }
        if (this._level_key != -1)
        {
            PackBestTeam.level_zone_conf other = new PackBestTeam.level_zone_conf();
            other.level_key = -1;
            lst.Add(other);
        }
        if (lst.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646888)), false, false);
            return;
        }
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(646572), true);
        this._saiqu_list.UpdateItems<PackBestTeam.level_zone_conf>(lst, new Action<GameObject, PackBestTeam.level_zone_conf>(this.OnInitZone), 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnInitZone(GameObject item, PackBestTeam.level_zone_conf conf)
    {
        // Label choice: the -1 entry gets a fixed label. Without a dashi end level (null or 0),
        // the start and end levels are shown, or only the start level when end_level equals
        // MAX_LEVEL. Otherwise the dashi range is shown, or only its start when the end equals
        // MAX_DASHI_LEVEL.
        if (conf.level_key == -1)
        {
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643344)));
        }
        else if (!conf.dashi_end_lv.HasValue || conf.dashi_end_lv.Value == 0)
        {
            if (conf.end_level != PluginMM.best_team.model.MAX_LEVEL)
            {
                mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643486), new object[] { conf.start_level, conf.end_level }));
            }
            else
            {
                mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643450), new object[] { conf.start_level }));
            }
        }
        else if (conf.dashi_end_lv.Value != PluginMM.best_team.model.MAX_DASHI_LEVEL)
        {
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643414), new object[] { conf.dashi_start_lv.Value, conf.dashi_end_lv.Value }));
        }
        else
        {
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643376), new object[] { conf.dashi_start_lv.Value }));
        }
        // Stored on the item so that OnClick can read the chosen zone back from the clicked
        // sender.
        mygui_ext.SetData(item, conf);
    }
}
