/*
 * Shows a ranking panel for up to three top entries from the sheng_yu model. Each entry fills a
 * toggle item with a profession icon, a name and gang details, and the selected entry drives the
 * score and kill labels plus a 3D role preview in an appearance room. The room is created in
 * OnInit and destroyed in OnTerm. The top-list event is subscribed only while the panel is shown,
 * and UpdateUI ignores it when hidden. Toggle changes reach OnIndexSelect through OnChange, and
 * that method tracks the chosen index in _current_select.
 */
using UnityEngine;
using System;

using mygui2;

public class ShengyuTopListLogic : UILogic
{
    GuiAppearRoom _role_room;
    ShengYuModel _model;
    UnityEngine.UI.ToggleGroup _toggle;

    /// <summary>
    /// -1 means no selection since the panel was last shown; OnHide resets it so the next refresh
    /// selects the first entry again.
    /// </summary>
    int _current_select = -1;
    protected override void OnInit()
    {
        _model = PluginMM.sheng_yu.model;

        _toggle = FindChild< UnityEngine.UI.ToggleGroup >("Togglegroup",false,true);

        _role_room = CustomRoom.CreateRoom<GuiAppearRoom>("");
        _role_room.SetImage( FindChild<UnityEngine.UI.RawImage>("Role_Live",false,true));
        _role_room.SetTouchArea(FindChild("touch_area",false,true));
    }

    protected override void OnTerm()
    {
        if ((bool)_role_room)
        {
            _role_room.Destroy();
        }
        _role_room = null;
    }
    
    protected override void OnShow()
    {
        _model.EventTopListUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.EventTopListUpdate -= UpdateUI;
        _current_select = -1;
    }

    void UpdateUI()
    {      
        bool visible = Visible;
        if (!visible)
        {
            return;
        }

        // A null time or an empty top3 shows only the "role_no" placeholder and returns before the
        // labels and items are touched.
        bool has_data = _model.TopList != null && _model.TopList.activity_time != null && _model.TopList.top3.Count != 0;
        if (!has_data)
        {
            SetActive("role_no", true);
            SetActive("Role_Live", false);
            return;
        }

        SetActive("role_no", false);
        SetActive("Role_Live", true);

        int act_stamp = (int)_model.TopList.activity_time;
        DateTime act_time = TimeUtils.GetTimeFromStamp(act_stamp);
        string act_date = act_time.ToString("yyyy-MM-dd");
        SetText("Label", Lang.GetString("shengyu_top_period", act_date));

        // Item names are 1-based, so with two entries Toggle_Item_1 and Toggle_Item_2 are filled
        // and Toggle_Item_3 is hidden.
        for (int i = 0; i < 3; i++)
        {
            if (_model.TopList.top3.Count <= i)
            {
                FindChild($"Toggle_Item_{i + 1}", false, true).SetActive(false);
                continue;
            }

            InitToggleItem(_model.TopList.top3[i], FindChild($"Toggle_Item_{i + 1}", false, true));
        }

        // If the first entry is already the recorded selection, this call returns at once and
        // leaves the detail labels and preview unchanged.
        OnIndexSelect(0);
    }

    void InitToggleItem(PackShenYuWar.ShenYuWarRoleRank rank_info, GameObject item)
    {
        item.SetActive(true);

        mygui_ext.SetSprite(item, "Sprite_Job", EntityUtils.GetProfIconName((int)rank_info.appear.prof));        

        mygui_ext.SetText(item, "Name1", rank_info.nick);

        // Without a gang the badge group is hidden and the method returns before the VIP label is
        // set.
        if (string.IsNullOrEmpty(rank_info.gangname))
        {
            mygui_ext.SetText(item, "Name2", Lang.GetString("shengyu_result_no_gang"));
            mygui_ext.SetActive(item, "wugang", false, true);
            return;
        }

        mygui_ext.SetText(item, "Name2", rank_info.gangname);

        if(rank_info.badge_id > 0)
        {
            mygui_ext.SetActive(item, "wugang", true, true);
            var icon = mygui_ext.FindChild(item, "bonggang", false, true);
            mygui_ext.SetSprite(icon, GangUtil.GetBadgeSpriteId_HeadInfo(rank_info.badge_id));

            // Only a viplv of exactly 1 shows the VIP label.
            bool is_vip = rank_info.viplv == 1;
            mygui_ext.SetActive(item, "Label_Vip", is_vip, true);
        }
        else
        {
            mygui_ext.SetActive(item, "wugang", false, true);
        }
    }

    void OnIndexSelect(int index)
    {
        if (_current_select == index)
        {
            return;
        }

        // On the first selection the group is set to item 0 and 0 is recorded; the rest of the
        // method still uses index.
        if (_current_select == -1)
        {
            _toggle.SelectItemByIndex(0);
            _current_select = 0;
        }
        else
        {
            _current_select = index;
        }

        string rank_icon;
        if (index == 0)
        {
            rank_icon = "shengyu_result_top1";
        }
        else if (index == 1)
        {
            rank_icon = "shengyu_result_top2";
        }
        else
        {
            rank_icon = "shengyu_result_top3";
        }
        mygui_ext.SetSprite(FindChild("bg_icon_top", false, true), rank_icon);

        _toggle.SelectItemByIndex(index);

        // index must be below top3.Count, which holds for calls from UpdateUI because it returns
        // early on an empty list.
        var rank_info = _model.TopList.top3[index];

        SetText("image_rank1", Lang.GetString("shengyu_top_score", rank_info.score));

        SetText("image_rank3", Lang.GetString("shengyu_top_kill_total", rank_info.killcommon + rank_info.killbazhu + rank_info.killfire + rank_info.killhuangguang));

        // The order here is common/bazhu/huangguang/fire, while the total above adds the same four
        // counts.
        SetText("image_rank2", $"{rank_info.killcommon}/{rank_info.killbazhu}/{rank_info.killhuangguang}/{rank_info.killfire}");

        InitRoleAppear(rank_info.appear);
    }

    void InitRoleAppear(PackTeam.appear_base appear)
    {
        var data = RoleAppearData.FromTeamAppear(appear);
        _role_room.SetAppearData(data);
        _role_room.SetCameraAdjust(1.5f, -3.4f, -7.5f);
        _role_room.ViewType = AppearViewType.All;
    }

    protected override void OnChange(string id)
    {
        if (id != "Togglegroup")
        {
            return;
        }

        var current_id = _toggle.GetSelectedItemId();
        // Only ids with exactly one underscore are handled; the part after it is read as a 1-based
        // position, so "x_3" selects index 2.
        string[] seg = current_id.Split('_');
        if (seg.Length == 2)
        {
            OnIndexSelect(ConvertUtils.ToInt(seg[1]) - 1);
        }
    }

    protected override void OnClick(string id)
    {
        if (id != "btn_RankHelp")
        {
            return;
        }

        ShengyuResultHelpPanel.ShowHelp();
    }
}
