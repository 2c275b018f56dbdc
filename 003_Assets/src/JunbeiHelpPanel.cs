/*
 * Builds two lists of reward rows from DB.ShenBeiWarRewardList each time the panel is shown, then
 * displays one of them in the "l2" list, chosen by the "right" toggle group. OnHide drops both
 * lists, so OnShow must rebuild them before the first redraw. Each row is drawn by OnInitReward,
 * which fills a nested list whose cells are drawn by OnInitRewardDetail.
 */
using System;
using System.Collections.Generic;

using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class JunbeiHelpPanel : MyPanel2
{
    public class PanelRewardInfo
    {
        public string title;

        public List<EquipItem> rewards;
    }

    /// <summary>
    /// Both lists are rebuilt by InitCSV on every show and set to null on hide.
    /// </summary>
    private List<JunbeiHelpPanel.PanelRewardInfo> _data_list_paradise;

    private List<JunbeiHelpPanel.PanelRewardInfo> _data_list_hell;

    /// <summary>
    /// Toggle id in the "right" group for the paradise list; any other selected id shows the hell
    /// list.
    /// </summary>
    private static string PARADISE = "paradise";

    private static string HELL = "hell";

    /// <summary>
    /// Looked up lazily on the first UpdateRewardInfo call and reused after that.
    /// </summary>
    private List _item_list;

    private ToggleGroup _right_toggle;

    private string _current_select;

    private ToggleGroup _tg;

    protected override void OnInit()
    {
        this._right_toggle = this.FindChild<ToggleGroup>("right", false, true);
        this._tg = this.FindChild<ToggleGroup>("tg", false, true);
    }

    protected override void OnShow()
    {
        // InitCSV has to run before UpdateRewardInfo, because OnHide leaves both lists null.
        this.InitCSV();
        this._tg.SelectItemById("l1");
        // Each show starts on the paradise list, whatever was selected before hiding.
        this._current_select = JunbeiHelpPanel.PARADISE;
        this._right_toggle.SelectItemById(this._current_select);
        this.UpdateRewardInfo();
    }

    private void InitCSV()
    {
        this._data_list_paradise = new List<JunbeiHelpPanel.PanelRewardInfo>();
        this._data_list_hell = new List<JunbeiHelpPanel.PanelRewardInfo>();
        using (List<ShenBeiWarReward>.Enumerator enumerator = DB.ShenBeiWarRewardList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ShenBeiWarReward current = enumerator.Current;
                JunbeiHelpPanel.PanelRewardInfo panelRewardInfo = new JunbeiHelpPanel.PanelRewardInfo();
                // Ranks -1 and -2 get fixed titles. A positive single rank, such as 3 to 3, uses a
                // one-argument title. Any other range, such as 4 to 10 or a start of 0, uses the
                // two-argument title.
                if (current.fromrank == -1)
                {
                    panelRewardInfo.title = Lang.GetString("semg2_zuhepipei");
                }
                else if (current.fromrank == -2)
                {
                    panelRewardInfo.title = Lang.GetString("semg2_zhoushengaoji");
                }
                else if (current.fromrank > 0 && current.fromrank == current.endrank)
                {
                    panelRewardInfo.title = Lang.GetString("semg2_tualongzhuiji", new object[]
                    {
                        current.fromrank
                    });
                }
                else
                {
                    panelRewardInfo.title = Lang.GetString("semg2_paiming", new object[]
                    {
                        current.fromrank,
                        current.endrank
                    });
                }
                panelRewardInfo.rewards = new List<EquipItem>();
                int i = 0;
                // rankreward is read as flat pairs, with the equip id at i and the count at i+1.
                // For example, [101, 5, 202, 1] yields two items.
                while (i < current.rankreward.Count)
                {
                    int num = ConvertUtils.ToInt(current.rankreward[i].ToString());
                    int num2 = ConvertUtils.ToInt(current.rankreward[i + 1].ToString());
                    EquipItem equipItem = new EquipItem();
                    equipItem.equip_id = num;
                    equipItem.stack_num = num2;
                    panelRewardInfo.rewards.Add(equipItem);
                    i += 2;
                }
                // Only rows with subid 50001 go to the paradise list; every other row goes to the
                // hell list.
                if (current.subid != 50001)
                {
                    this._data_list_hell.Add(panelRewardInfo);
                }
                else
                {
                    this._data_list_paradise.Add(panelRewardInfo);
                }
            }
        }
    }

    protected override void OnHide()
    {
        this._tg.SelectItemById("l1");
        this._data_list_paradise = null;
        this._data_list_hell = null;
    }

    private void UpdateRewardInfo()
    {
        if (this._item_list == null)
        {
            this._item_list = this.FindChild<List>("l2", false, true);
        }
        if (this._current_select == JunbeiHelpPanel.PARADISE)
        {
            this._item_list.UpdateItems<JunbeiHelpPanel.PanelRewardInfo>(this._data_list_paradise, new Action<GameObject, JunbeiHelpPanel.PanelRewardInfo>(this.OnInitReward), 0);
        }
        else
        {
            this._item_list.UpdateItems<JunbeiHelpPanel.PanelRewardInfo>(this._data_list_hell, new Action<GameObject, JunbeiHelpPanel.PanelRewardInfo>(this.OnInitReward), 0);
        }
    }

    protected override void OnClick(string id)
    {
        string text = id;
        // Clicks on "b1" do nothing; clicks on "l1" redraw the currently selected list.
        if (text != null)
        {
            if (text == "b1")
            {
                return;
            }
            if (text == "l1")
            {
                this.UpdateRewardInfo();
            }
        }
    }

    protected override void OnChange(string id)
    {
        // Only changes in the "right" toggle group switch which list is shown.
        bool flag = id != "right";
        if (!flag)
        {
            this._current_select = this._right_toggle.GetSelectedItemId();
            this.UpdateRewardInfo();
        }
    }

    private void OnInitReward(GameObject item, JunbeiHelpPanel.PanelRewardInfo info)
    {
        mygui_ext.SetText(item, "title", info.title);
        // Each row holds its own nested list "l", which is refilled with that row's rewards.
        List rewardList = mygui_ext.FindChild<List>(item, "l", false, true);
        rewardList.UpdateItems<EquipItem>(info.rewards, new Action<GameObject, EquipItem>(this.OnInitRewardDetail), 0);
    }

    private void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
    }
}
