/*
 * Builds a list of reward-preview rows from DB.FuZhanRewardList each time the panel is shown and
 * binds them to a nested UI list. Each row gets a localized title chosen from its rank bounds, and
 * its inner list shows the reward items parsed from id/count pairs. OnShow runs InitCSV before
 * UpdateRewardInfo because the list is bound to _data_list, and OnHide clears that list again.
 */
using System;
using entity;
using mygui2;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FuzhanRewardPreviewPanel : MyPanel2
{
    public class PanelRewardInfo
    {
        public string title;
        public List<EquipItem> rewards;
    }

    /// <summary>
    /// Rebuilt on every show and set to null on hide.
    /// </summary>
    private List<PanelRewardInfo> _data_list = null;
    private List _item_list = null;
    private ToggleGroup _tg = null;

    protected override void OnInit()
    {
        _tg = FindChild<ToggleGroup>("Bottom/ToggleGroup");
    }

    protected override void OnShow()
    {
        InitCSV();
        _tg.SelectItemById("Daliy");
        UpdateRewardInfo();
    }

    private void InitCSV()
    {
        _data_list = new List<PanelRewardInfo>();

        foreach (FuZhanReward fzr in DB.FuZhanRewardList)
        {
            PanelRewardInfo pri = new PanelRewardInfo();

            int count = 0;

            // Negative fromrank values are special markers and are checked first. Equality is
            // tested before the positive check, so a row with fromrank 3 and endrank 3 gets the
            // single-rank title, while 4 to 10 gets the range title.
            if (fzr.fromrank == -1)
            {
                pri.title = Lang.GetString("FUZHAN_REWARD_SOMEONE", fzr.fromrank, fzr.endrank);
            }
            else if (fzr.fromrank == -2)
            {
                pri.title = Lang.GetString("FUZHAN_REWARD_STANDARD");
            }
            else if (fzr.fromrank == fzr.endrank)
            {
                pri.title = Lang.GetString("FUZHAN_REWARD_RANK", fzr.fromrank);
            }
            else if (fzr.fromrank > 0)
            {
                pri.title = Lang.GetString("FUZHAN_REWARD_RANK_RANGE", fzr.fromrank, fzr.endrank);
            }
            else
            {
                pri.title = Lang.GetString("FUZHAN_DEFAULT_REWARD");
            }

            pri.rewards = new List<EquipItem>();
            // rankreward holds flat id/count pairs, so ["1001","5","1002","3"] yields two items:
            // 1001 x5 and 1002 x3.
            while (count < fzr.rankreward.Count)
            {
                int equipId = ConvertUtils.ToInt(fzr.rankreward[count].ToString());
                int stackNum = ConvertUtils.ToInt(fzr.rankreward[count + 1].ToString());
                count = count + 2;

                EquipItem item = new EquipItem();
                item.equip_id = equipId;
                item.stack_num = stackNum;
                pri.rewards.Add(item);
            }

            _data_list.Add(pri);
        }
    }

    protected override void OnHide()
    {
        _tg.SelectItemById("Daliy");
        _data_list = null;
    }


    private void UpdateRewardInfo()
    {
        // The list child is looked up once and cached for later refreshes.
        if (_item_list == null)
            _item_list = FindChild<List>("Base/List");

        _item_list.UpdateItems(_data_list, OnInitReward);
    }

    protected override void OnClick(string id)
    {
        if (id == "clse")
        {
            return;
        }

        switch (id)
        {
            case "Daliy":
                UpdateRewardInfo();
                break;
        }
    }

    protected override void OnChange(string id)
    {
    }

    /// <summary>
    /// Fills one outer row: sets the title text, then binds the row's inner list to its rewards.
    /// </summary>
    private void OnInitReward(GameObject item, PanelRewardInfo info)
    {
        item.SetText("Text", info.title);
        var list = item.FindChild<List>("Scroll View/Viewport/Content");
        list.UpdateItems(info.rewards, OnInitRewardDetail);
    }

    private void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num);
    }

    public static FuzhanRewardPreviewPanel ShowPanel()
    {
        var op = new FuzhanRewardPreviewPanel();
        op.Show();
        return op;
    }
}
