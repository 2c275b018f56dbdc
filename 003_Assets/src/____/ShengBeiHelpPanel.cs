/*
 * Builds a rank-reward guide from DB.ShenBeiWarRewardList and shows one of three reward lists,
 * chosen by the right toggle group. OnShow rebuilds the lists through InitCSV, selects NORMAL in
 * the main toggle group and PARADISE on the right, then renders. A right-toggle change or a NORMAL
 * click re-renders through UpdateRewardInfo. Each row sets its title, then fills a nested list
 * with equipment boxes. OnHide drops the lists, so rendering is valid only after OnShow.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圣杯指引界面
/// </summary>
public class ShengBeiHelpPanel : MyPanel2
{
    protected override void OnInit()
    {
        _right_toggle = FindChild<ToggleGroup>("right_toggles", false, true);
        _tg = FindChild<ToggleGroup>("toggles", false, true);
    }

    protected override void OnShow()
    {
        InitCSV();
        _tg.SelectItemById(NORMAL);
        _current_select = PARADISE;
        _right_toggle.SelectItemById(_current_select);
        UpdateRewardInfo();
    }

    /// <summary>
    /// Rebuilds all three lists on every show, one PanelRewardInfo per reward row.
    /// </summary>
    void InitCSV()
    {
        _data_list_paradise = new List<PanelRewardInfo>();
        _data_list_hell = new List<PanelRewardInfo>();
        _data_list_normal = new List<PanelRewardInfo>();
        foreach (var v in DB.ShenBeiWarRewardList)
        {
            PanelRewardInfo info = new PanelRewardInfo();
            // Sentinel ranks pick fixed titles. Positive equal ranks, such as 3 and 3, get the
            // single-rank title. Anything else, such as 4 and 10, gets the range title with both
            // bounds.
            if (v.fromrank == -1)
            {
                info.title = Lang.GetString("UI_SHENGBEI_HELP_SOLO");
            }
            else if (v.fromrank == -2)
            {
                info.title = Lang.GetString("UI_SHENGBEI_HELP_ELSE");
            }
            else if (v.fromrank > 0 && v.fromrank == v.endrank)
            {
                info.title = Lang.GetString("UI_SHENGBEI_HELP_RANGE_SOLO", v.fromrank);
            }
            else
            {
                info.title = Lang.GetString("UI_SHENGBEI_HELP_RANGE", v.fromrank, v.endrank);
            }
            int index = 0;
            info.rewards = new List<entity.EquipItem>();
            // rankreward is read as flat pairs: item id, then stack count, advancing two at a
            // time.
            while (index < v.rankreward.Count)
            {
                int id = ConvertUtils.ToInt(v.rankreward[index].ToString());
                int num = ConvertUtils.ToInt(v.rankreward[index + 1].ToString());

                entity.EquipItem data = new entity.EquipItem();
                data.equip_id = id;
                data.stack_num = num;
                info.rewards.Add(data);
                index += 2;
            }

            // Rows with subid 50001 go to the paradise list and 50002 to the hell list. Any other
            // subid goes to the normal list.
            if (v.subid == 50001)
            {
                _data_list_paradise.Add(info);
            }
            else if (v.subid == 50002)
            {
                _data_list_hell.Add(info);
            }
            else
            {
                _data_list_normal.Add(info);
            }
        }
    }

    /// <summary>
    /// Resets the main toggle and releases the lists; they are rebuilt on the next OnShow.
    /// </summary>
    protected override void OnHide()
    {
        _tg.SelectItemById(NORMAL);
        _data_list_paradise = null;
        _data_list_hell = null;
        _data_list_normal = null;
    }

    /// <summary>
    /// These strings are the toggle item ids that selections are compared against.
    /// </summary>
    static ShengBeiHelpPanel()
    {
        HELL = "GEBAN";
        NORMAL = "NORMAL";
        PARADISE = "IDYLLIA";
    }

    /// <summary>
    /// The list widget is looked up once and cached. Any selection other than PARADISE or HELL
    /// shows the normal list.
    /// </summary>
    private void UpdateRewardInfo()
    {
        if (_item_list == null) 
        {
            _item_list = FindChild<UnityEngine.UI.List>("list", false, true);
        }
        if (_current_select == PARADISE)
        {
            _item_list.UpdateItems<PanelRewardInfo>(_data_list_paradise, OnInitReward, 0);
        }
        else if(_current_select == HELL)
        {
            _item_list.UpdateItems<PanelRewardInfo>(_data_list_hell, OnInitReward, 0);
        }
        else
        {
            _item_list.UpdateItems<PanelRewardInfo>(_data_list_normal, OnInitReward, 0);
        }
    }

    protected override void OnClick(string id)
    {
        // Redraws the current selection without changing it.
        if (id == NORMAL)
        {
            UpdateRewardInfo();
        }
    }

    protected override void OnChange(string id)
    {
        // Ignores changes from every other toggle group. Otherwise it stores the right group's
        // selected id as the current selection.
        if (id != "right_toggles")
            return;
        string right_select = _right_toggle.GetSelectedItemId();
        _current_select = right_select;
        UpdateRewardInfo();
    }

    private void OnInitReward(GameObject item, PanelRewardInfo info)
    {
        mygui_ext.SetText(item, "title", info.title);
        UnityEngine.UI.List list = mygui_ext.FindChild<UnityEngine.UI.List>(item, "list", false, true);
        list.UpdateItems<entity.EquipItem>(info.rewards, OnInitRewardDetail, 0);
    }
    private void OnInitRewardDetail(GameObject item, entity.EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false, true,-1);
    }
    public class PanelRewardInfo
    {
        public string title;
        public List<entity.EquipItem> rewards;
    }

    private List<PanelRewardInfo> _data_list_paradise;
    private List<PanelRewardInfo> _data_list_hell;
    private List<PanelRewardInfo> _data_list_normal;
    private static string PARADISE;
    private static string HELL;
    private static string NORMAL;
    private UnityEngine.UI.List _item_list;
    private UnityEngine.UI.ToggleGroup _right_toggle;
    private string _current_select;
    private UnityEngine.UI.ToggleGroup _tg;
}
