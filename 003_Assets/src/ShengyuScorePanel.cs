/*
 * Shows a score leaderboard panel. On show it subscribes to the model's score-list and self-score
 * events and refreshes both views at once, and on hide it unsubscribes. UpdateScore fills the rank
 * list from the top-five entries, clearing it when there is no data. SelfUpdate writes the
 * player's own rank and score.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine.UI;
using PackShenYuWar;

public class ShengyuScorePanel : MyPanel2
{
    ShengYuModel _model;
    GameObject _my_score;

    GameObject _my_rank;

    UnityEngine.UI.List _item_list;

    #region system method
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.sheng_yu.model;
        _my_score = FindChild("my_score");
        _my_rank = FindChild("my_no");
        _item_list = FindChild<UnityEngine.UI.List>("rank_list");
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        // The direct calls below cover data that arrived before these subscriptions, and OnHide
        // removes both handlers so they stop running while the panel is hidden.
        PluginMM.sheng_yu.model.EventScoreListUpdate += UpdateScore;
        PluginMM.sheng_yu.model.EventSelfScoreUpdate += SelfUpdate;
        UpdateScore();
        SelfUpdate();
    }

    protected override void OnHide()
    {
        PluginMM.sheng_yu.model.EventScoreListUpdate -= UpdateScore;
        PluginMM.sheng_yu.model.EventSelfScoreUpdate -= SelfUpdate;
    }
    #endregion

    void UpdateScore()
    {
        var _info = _model.ScoreList;
        // A null or empty list clears the old rows instead of leaving stale entries.
        if (_info == null || _info.top5score == null || _info.top5score.Count == 0)
        {
            _item_list.RemoveAllItems();
            return;
        }
        _item_list.UpdateItems(_info.top5score, OnInitItem);
    }

    void OnInitItem(GameObject item, ShenYuWarRoleScore score)
    {
        mygui_ext.SetText(item, "txt_name", score.nick.ToString());
        mygui_ext.SetText(item, "score", score.score.ToString());
        // Ranks 1 to 3, and also any rank of zero or below, show the badge.
        if (score.rank <= 3)
        {
            mygui_ext.SetActive(item, "num_1_3_3ji", true);
        }
        else
        {
            mygui_ext.SetActive(item, "num_1_3_3ji", false);
        }

        // The head is highlighted when the entry's key appears in SimpleInfo.unique_keys; a null
        // key or a null key list turns it off.
        if (score.unique_key != null && _model.SimpleInfo.unique_keys != null && _model.SimpleInfo.unique_keys.Contains(score.unique_key))
        {
            mygui_ext.SetActive(item, "head_selected", true);
        }
        else
        {
            mygui_ext.SetActive(item, "head_selected", false);
        }
    }

    void SelfUpdate()
    {
        var _info = _model.SelfScore;
        // With no self score yet, the previous rank and score text stays unchanged.
        if (_info == null)
            return;
        mygui_ext.SetText(_my_rank, _info.rank.ToString());
        mygui_ext.SetText(_my_score, _info.score.ToString());
    }
}
