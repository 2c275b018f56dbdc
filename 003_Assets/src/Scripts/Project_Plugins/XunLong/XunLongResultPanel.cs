/*
 * Shows the result of a training round from the shared model captured at init: a headline with
 * either the pass percentage or a level-up message, a line for the next or maximum level, a
 * ranking list, and the player's own rank. Showing the panel rebuilds all of this, and hiding it
 * runs a rating check. The back button and the back press both leave the current scene behaviour.
 * The help button opens a second panel that hides itself on confirm.
 */
using UnityEngine;
using mygui2;
using System.Collections.Generic;
using UnityEngine.UI;


public class XunLongResultPanel : MyPanel2
{
    XunLongModel _model;
    List _item_list;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.xunlong.model;
        _item_list = FindChild<List>("ScrollRect_List", false, true);
    }
    protected override void OnShow()
    {
        UpdateUI();
        
    }
    protected override void OnHide()
    {
        PluginMM.rating.CheckRateEvent(new int[] { 4,9,13});
    }

    void UpdateUI()
    {
        int? new_lv = _model.Result.new_train_dragon_lv;
        // A null new level means no level was gained this round, so the headline shows progress
        // toward the pass score instead.
        if (new_lv == null)
        {
            // Multiplying before the integer division keeps the percentage from truncating to
            // zero, e.g. score 45 of 60 needed gives 4500 / 60 = 75.
            SetText("txt_result", Lang.GetString("pack_train_pass", _model.Result.cur_score * 100 / _model.SceneInfo.pass_need_score));
            if (!_model.Result.passed_all)
            {
                SetText("txt_nextlv", Lang.GetString("pack_train_not_pass"));
            }
            else
            {
                SetText("txt_nextlv", Lang.GetString("pack_train_maxlv"));
            }
        }
        else
        {
            SetText("txt_result", Lang.GetString("pack_train_lvup"));
            if (!_model.Result.passed_all)
            {
                SetText("txt_nextlv", Lang.GetString("pack_train_nextlv", new_lv.Value));
            }
            else
            {
                SetText("txt_nextlv", Lang.GetString("pack_train_maxlv"));
            }
        }

        UpdateList();
        UpdateSelfInfo();
    }
    void UpdateList()
    {
        // Ranks are assigned from 1 in the order the model's list supplies them, not taken from
        // the items.
        int pos = 1;
        if (_model.Result.ranks!=null && Visible)
        {
            List<RankInfo> list = new List<RankInfo>();
            foreach(PackDragonTrain.ScoreRankItem item in _model.Result.ranks)
            {
                RankInfo info = new RankInfo();
                info.rank = pos;
                info.harm = item.score;
                info.nick = item.name;
                info.star = item.dragon_star;
                list.Add(info);
                pos++;
            }
            // Each RankInfo is handed to OnInitItem to fill its row.
            _item_list.UpdateItems(list, OnInitItem);
        }
    }
    void OnInitItem(GameObject item, RankInfo info)
    {
        item.SetActive("img_bg", false);
        item.SetText("txt_nick", info.nick);
        item.SetActive("txt_rank", true);
        // The player's own row is found by comparing rank positions, not names, and gets a
        // different text colour.
        if (info.rank == _model.SelfRank.rank)
        {
            item.SetChildsTextColor(TextStyleUtils.GetColor(TextStyleId.White_1));
        }
        else
        {
            item.SetChildsTextColor(TextStyleUtils.GetColor(TextStyleId.Green_01));
        }
        item.SetText("txt_cur", Lang.GetString("pack_train_label_harmstar", info.harm, info.star));
        item.SetText("txt_rank", info.rank.ToString());
    }
    void UpdateSelfInfo()
    {
        if (Visible)
        {
            SetText("txt_score", _model.SelfRank.rank.ToString());
        }
    }

    /// <summary>
    /// Row data copied from each ranking item, with the item's score stored as harm.
    /// </summary>
    class RankInfo
    {
        public int rank;
        public long harm;
        public string nick;
        public int star;
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_back")
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }else if (id == "btn_help")
        {
            XunLongScoreHelpPanel panel = new XunLongScoreHelpPanel();
            panel.Show();
        }
    }
    
    public override bool OnPressBack()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}

public class XunLongScoreHelpPanel : MyPanel2
{
    protected override void OnInit()
    {
        base.OnInit();
        _depth = 3000;
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_confirm")
        {
            Hide();
        }
    }
}
