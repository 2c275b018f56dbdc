/*
 * Shows up to three ranked roles from the model's top list, with an empty state, an update time,
 * one tab per entry and a 3D room that shows the selected role's appearance. OnInit creates the
 * room and caches the tab group and model. OnShow subscribes to the model's top-list event and
 * redraws, and OnHide unsubscribes. UpdateUI fills the tabs and resets the selection to the first
 * entry. Tab changes go through OnChange to OnIndexSelect, which sets the rank icon, score texts
 * and role model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public partial class MoriTopListLogic : UILogic
{
    GuiAppearRoom _role_room;
    MoriModel _model;
    ToggleGroup _toggle;
    /// <summary>
    /// Index of the shown entry, or -1 when nothing is selected yet, so the next OnIndexSelect call
    /// is never skipped as a repeat.
    /// </summary>
    int _current_select;

    protected override void OnInit()
    {
        _role_room = CustomRoom.CreateRoom<GuiAppearRoom>(RES_DIR + "room_common_MFYM/room_RRBG_display");
        _role_room.SetImage(FindChild<RawImage>("display_ys_ZY/floor_ys_ZY"));
        _role_room.SetTouchArea(FindChild("display_ys_ZY/floor_ys_ZY/img_ys_ZY"));

        _toggle = FindChild<ToggleGroup>("bg_wf_ZY/TabBar_wf_ZY");
        _model = PluginMM.mori.model;
    }

    protected override void OnTerm()
    {
        // Guards against destroying the room twice if termination runs again.
        if (_role_room == null)
        {
            return;
        }
        _role_room.Destroy();
        _role_room = null;
    }

    protected override void OnShow()
    {
        // Subscribing before the first draw means updates that arrive while the panel is shown are
        // redrawn through the same method.
        _model.EventToplistUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.EventToplistUpdate -= UpdateUI;
        _current_select = -1;
    }

    void UpdateUI()
    {
        // Update events can still arrive while hidden, so drawing is skipped then.
        if (Visible == false)
        {
            return;
        }
        if (_model.TopList == null || _model.TopList.Count == 0)
        {
            SetActive(EMPTY_ROOT, true);
            SetActive(TOP_ROOT, false);
            return;
        }
        SetActive(EMPTY_ROOT, false);
        SetActive(TOP_ROOT, true);
        var time = TimeUtils.GetTimeFromStamp(_model.ToplistTime);
        var time_str = time.ToString(Lang.GetString("ys_ZY_0284"));
        SetText(TIME_TEXT, Lang.GetString("ys_ZY_0285", time_str));

        // Slots are numbered from 1 in the child name, so entry i fills slot i+1; with two
        // entries, slot 3 is hidden.
        for (int i = 0; i < 3; i++)
        {
            if (_model.TopList.Count <= i)
            {
                FindChild(string.Format(ITEM_NAME_FORMAT, i + 1)).SetActive(false);
                continue;
            }
            InitToggleItem(_model.TopList[i], FindChild(string.Format(ITEM_NAME_FORMAT, i + 1)));
        }
        // Resetting first makes OnIndexSelect(0) redraw even if entry 0 was already selected.
        _current_select = -1;
        OnIndexSelect(0);
    }

    void InitToggleItem(PackFinalWar.FinalWarRoleRank rank_info, GameObject item)
    {
        item.SetActive(true);

        mygui_ext.SetSprite(item, PROF_ICON, EntityUtils.GetProfIconName((int)rank_info.appear.prof));

        mygui_ext.SetText(item, NAME_TEXT, rank_info.nick);

        // Without a gang name the fallback text is shown and the gang object hidden, so badge and
        // VIP are never set.
        if (string.IsNullOrEmpty(rank_info.gangname))
        {
            mygui_ext.SetText(item, GANG_TEXT, Lang.GetString(NO_GANG_KEY));
            mygui_ext.SetActive(item, GANG_GO, false);
            return;
        }
        mygui_ext.SetText(item, GANG_TEXT, rank_info.gangname);

        if (rank_info.badge_id > 0)
        {
            mygui_ext.SetActive(item, GANG_GO, true);
            var guard_go = mygui_ext.FindChild(item, GUARD_ICON);
            mygui_ext.SetSprite(guard_go, GangUtil.GetBadgeSpriteId_HeadInfo(rank_info.badge_id));
            mygui_ext.SetActive(item, VIP_ICON, rank_info.viplv == 1);
        }
        else
        {
            mygui_ext.SetActive(item, GANG_GO, false);
        }
    }

    void OnIndexSelect(int index)
    {
        if (_current_select == index)
        {
            return;
        }
        // On the first selection the tab group is forced to tab 0 and the stored index set to 0,
        // while the icon, texts and model below still use the passed index.
        if (_current_select == -1)
        {
            _toggle.SelectItemByIndex(0);
            _current_select = 0;
        }
        else
        {
            _current_select = index;
        }
        string icon_id;
        if (index == 0)
        {
            icon_id = "bg_pm_hu";
        }
        else if (index == 1)
        {
            icon_id = "bg_pm_xin";
        }
        else
        {
            icon_id = "bg_pm_tong";
        }
        mygui_ext.SetSprite(FindChild(CHECK_ICON), icon_id);
        _toggle.SelectItemByIndex(index);

        PackFinalWar.FinalWarRoleRank rank_info = _model.TopList[index];
        SetText(KILL_TEXT, Lang.GetString("ys_ZY_0281", rank_info.score));
        // The total is the sum of the three kill counts, so 4, 2 and 1 show as 7.
        SetText(KILL_SUM_TEXT, Lang.GetString("ys_ZY_0282", rank_info.killcommon + rank_info.killgod + rank_info.killhuangguang));
        string kill = string.Format(KILL_FORMAT, rank_info.killcommon, rank_info.killgod, rank_info.killhuangguang);
        SetText(SCORE_TEXT, kill);

        InitRoleAppear(rank_info.appear);
    }

    void InitRoleAppear(PackTeam.appear_base appear)
    {
        ObjAppearData app_data = RoleAppearData.FromTeamAppear(appear);
        _role_room.SetAppearData(app_data);
        _role_room.SetCameraAdjust(1.5f, -3.4f, -7.5f);
        _role_room.ViewType = AppearViewType.All;
    }

    protected override void OnChange(string id)
    {
        if (id != "bg_wf_ZY/TabBar_wf_ZY")
        {
            return;
        }
        var active_name = _toggle.GetSelectedItemId();
        // The selected id must split into exactly two parts on '_', and the second is a 1-based
        // number, so "x_2" selects entry 1; any other shape is ignored.
        string[] indexs = active_name.Split('_');
        if (indexs.Length != 2)
        {
            return;
        }
        OnIndexSelect(ConvertUtils.ToInt(indexs[1]) - 1);
    }

    protected override void OnClick(string id)
    {
        if (id == QUESTION_BUTTON)
        {
            MoriResultHelpPanel.ShowHelp();
        }
    }
}
