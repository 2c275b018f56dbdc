/*
 * Shows the first five entries of the model's top list, ordered by rank, along with the player's
 * own score and rank. OnInit hooks UpdateList to war updates and UpdateSelfInfo to self updates,
 * and OnTerm unhooks both. Both methods do nothing while the panel is hidden, so OnShow calls both
 * to catch up. Each row's name colour shows whether that entry's camp matches the player's camp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

using PackDaojianjue;

public class EmpireWarTopListPanel : MyPanel2
{
    private EmpireWarModel _model;
    private List _item_list;

    /// <summary>
    /// Holds one row's display data, copied from a daojj_rank; harm takes the entry's score.
    /// </summary>
    private class RankInfo
    {
        public int rank;
        public int harm;
        public string nick;
        public int camp;
    }

    override protected void OnInit()
    {
        base.OnInit();

        _model = PluginMM.empire.model;

        _item_list = FindChild<List>("ScrollView");

        _model.EventWarUpdate += UpdateList;
        _model.EventSelfUpdate += UpdateSelfInfo;
    }

    override protected void OnTerm()
    {
        _model.EventWarUpdate -= UpdateList;
        _model.EventSelfUpdate -= UpdateSelfInfo;
    }

    override public bool OnPressBack()
    {
        return false;
    }

    override protected void OnShow()
    {
        UpdateList();
        UpdateSelfInfo();
    }

    private void UpdateList()
    {
        if (Visible != true)
        {
            return;
        }
        // Sorts the model's shared list in place, so other readers of TopList also see it
        // reordered.
        _model.TopList.Sort(_sortharm);

        List<RankInfo> ranks = new List<RankInfo>();
        var it = _model.TopList.GetEnumerator();
        // The counter caps the list at five rows; eight entries give rows ranked 1 to 5, and fewer
        // than five keep them all.
        int count = 1;
        while (it.MoveNext())
        {
            var one = it.Current;
            if (count <= 5)
            {
                ranks.Add(new RankInfo() { rank = one.rank, camp = one.camp, harm = one.score, nick = one.nick });
            }
            else
            {
                break;
            }
            count++;
        }
        _item_list.UpdateItems(ranks, OnInitItem);
    }

    private void OnInitItem(GameObject item, RankInfo info)
    {
        // Names in the player's own camp are shown blue, and names in any other camp yellow.
        if (info.camp == _model.SelfCamp)
        {
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(item, "name"), info.nick, TextStyleId.STYLE_BRILLIANT_BLUE);
        }
        else
        {
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(item, "name"), info.nick, TextStyleId.STYLE_BRILLIANT_YELLOW);
        }
        mygui_ext.SetText(item, "Label", info.harm.ToString());
    }

    private int _sortharm(daojj_rank t1, daojj_rank t2)
    {
        // Subtracting ranks orders the entries by ascending rank, so rank 1 comes first.
        return t1.rank - t2.rank;
    }

    private void UpdateSelfInfo()
    {
        if (Visible == true)
        {
            // "Rank/Label" shows the player's score and "Rank/RankLabel" shows the player's rank.
            SetText("Rank/Label", _model.SelfScore.ToString());
            SetText("Rank/RankLabel", _model.SelfRank.ToString());
        }
    }
}
