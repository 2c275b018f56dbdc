/*
 * Shows the outcome of a finished JunBei war from the shared junbei model's _war_end_rank: one
 * ranked list per camp, win/lose markers and both camp scores. OnShow subscribes to the model's
 * war-end event and draws at once. The handler redraws when end data arrives, and OnHide removes
 * the subscription, so each Show needs a matching Hide to avoid duplicate handlers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GameObject = UnityEngine.GameObject;
using UnityEngine.UI;
using mygui2;
using PackJunBeiWar;

public class JunbeiResultPanel : MyPanel2
{
    JunbeiModel _model;
    /// <summary>
    /// Always gets camp 1's rows, and _item_list2 gets camp 2's, whichever camp won.
    /// </summary>
    List _item_list1;
    List _item_list2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        base.OnInit();

        _model = PluginMM.junbei.model;

        _item_list1 = this.FindChild<List>("v2/testList1");
        _item_list2 = this.FindChild<List>("v2/testList2");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.junbei.model.EventJWarEndReceive += HandleEventWarEndReceive;
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventWarEndReceive()
    {
        UpdateUI();
        // After end data arrives, the close button is hidden and Win is shown, whatever the local
        // player's result.
        FindChild("bt.close", false, true).SetActive(false);
        FindChild("Win", false, true).SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.junbei.model.EventJWarEndReceive -= HandleEventWarEndReceive;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateUI()
    {
        List<JunBeiWarEndInfo> win_data;
        List<JunBeiWarEndInfo> lose_data;
        bool zy1_win = false;

        // With no end data, or with either list missing, both lists are drawn empty and the
        // markers and scores are left unchanged.
        if (_model._war_end_rank == null
            || _model._war_end_rank.win_info == null
            || _model._war_end_rank.lose_info == null)
        {
            win_data = new List<JunBeiWarEndInfo>();
            lose_data = new List<JunBeiWarEndInfo>();
        }
        else
        {
            // These are the model's own lists, so the sorts below reorder them in place.
            win_data = _model._war_end_rank.win_info;
            lose_data = _model._war_end_rank.lose_info;
            zy1_win = _model._war_end_rank.win_zhenyin_id == 1;

            bool is_win = false;
            // The local player counts as a winner only if their unique_key appears in win_info.
            for (int i = 0; i < _model._war_end_rank.win_info.Count; ++i)
            {
                if (_model._war_end_rank.win_info[i].unique_key == PluginMM.role.model.role.unique_key)
                {
                    is_win = true;
                    break;
                }
            }

            //Score
            int zy1_score = 0;
            int zy2_score = 0;
            // Id 1 fills zy1_score and any other id fills zy2_score, with a later entry
            // overwriting an earlier one; a camp absent from the list keeps 0.
            foreach (var zy_score in _model._war_end_rank.zhen_yin_score)
            {
                if (zy_score.zhen_yin_id == 1)
                {
                    zy1_score = zy_score.score;
                }
                else
                {
                    zy2_score = zy_score.score;
                }
            }

            this.FindChild("v2/Win", false, true).SetActive(zy1_win);
            this.FindChild("v2/Lose", false, true).SetActive(!zy1_win);
            this.FindChild("v2/Win2", false, true).SetActive(!zy1_win);
            this.FindChild("v2/Lose2", false, true).SetActive(zy1_win);

            // Finds which camp the local player is in. For example, if camp 1 wins and the player
            // is not in win_info, is_win is false and in_zy2 is true, so tSelf2 and tOther1 are
            // shown.
            bool in_zy2 = zy1_win ? !is_win : is_win;
            this.FindChild("v/tSelf1", false, true).SetActive(!in_zy2);
            this.FindChild("v/tOther1", false, true).SetActive(in_zy2);
            this.FindChild("v/tSelf2", false, true).SetActive(in_zy2);
            this.FindChild("v/tOther2", false, true).SetActive(!in_zy2);

            mygui_ext.SetText(this.FindChild("v/tScore", false, true), zy1_score.ToString());
            mygui_ext.SetText(this.FindChild("v/tMyRank", false, true), zy2_score.ToString());
        }

        // Ascending by rank, so rank 1 comes first.
        win_data.Sort((a, b) =>
        {
            return a.rank - b.rank;
        });

        lose_data.Sort((a, b) =>
        {
            return a.rank - b.rank;
        });

        // Camp 1's rows are the win rows when camp 1 won, and the lose rows otherwise.
        if (zy1_win)
        {
            _item_list1.UpdateItems(win_data, OnInitItem);
            _item_list2.UpdateItems(lose_data, OnInitItem);
        }
        else
        {
            _item_list1.UpdateItems(lose_data, OnInitItem);
            _item_list2.UpdateItems(win_data, OnInitItem);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnInitItem(GameObject item, JunBeiWarEndInfo data)
    {
        // Fills one row with the score, kill total, both exp values, nick and the icon for prof.
        mygui_ext.SetText(item.FindChild("v/tScore", false, true), data.score.ToString());
        mygui_ext.SetText(item.FindChild("v/tKill", false, true), data.killedtotal.ToString());
        mygui_ext.SetText(item.FindChild("v/tExpBig", false, true), data.junbei_big.ToString());
        mygui_ext.SetText(item.FindChild("v/tName", false, true), data.nick);
        mygui_ext.SetSprite(item.FindChild("v/iIcon", false, true), EntityUtils.GetProfIconName(data.prof));
        mygui_ext.SetText(item.FindChild("v/tExpSmall", false, true), data.junbei_small.ToString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "bt.help")
        {
            JunbeiResultHelpPanel.ShowHelp();
        }
        else if (id == "bt.close")
        {
            // Hides first, so OnHide drops the war-end subscription, and then leaves the scene
            // behaviour.
            Hide();
            PluginMM.scene.LeaveCurrentBehaviour();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnPressBack()
    {
        // Leaves the scene behaviour without calling Hide and returns true.
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
