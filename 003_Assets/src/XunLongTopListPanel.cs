/*
 * Shows a ranking panel with up to five top entries and the player's own score and rank. It
 * refreshes on show and whenever the model raises its scene-info or self-rank events. The handlers
 * are subscribed in OnInit and removed in OnTerm. Both updates skip their work while the panel is
 * hidden. Scores above 1000 are shown in thousands with one decimal.
 */
using UnityEngine;
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class XunLongTopListPanel : MyPanel2
{
    XunLongModel _model;
    List _item_list;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.xunlong.model;
        _item_list = FindChild<List>("GameObject_ScrollRect_List",false, true);

        PluginMM.xunlong.model.EventSceneInfoUpdate += UpdateList;
        PluginMM.xunlong.model.EventSelfRankUpdate += UpdateSelfInfo;
    }

    protected override void OnTerm()
    {
        PluginMM.xunlong.model.EventSceneInfoUpdate -= UpdateList;
        PluginMM.xunlong.model.EventSelfRankUpdate -= UpdateSelfInfo;
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        UpdateList();
        UpdateSelfInfo();
    }

    void UpdateList()
    {
        List<RankInfo> list = new List<RankInfo>();
        int pos = 1;
        // While hidden nothing is rebuilt, and OnShow calls this again so the list catches up when
        // the panel appears.
        if (Visible && _model.SceneInfo !=null && _model.SceneInfo.ranks != null)
        {
            // The sort reorders the model's own ranks list in place.
            _model.SceneInfo.ranks.Sort(_sortharm);
            foreach(PackDragonTrain.ScoreRankItem s in _model.SceneInfo.ranks)
            {
                RankInfo info = new RankInfo();
                info.rank = s.rank;
                info.harm = s.score;
                info.nick = s.name;
                list.Add(info);
                pos++;
                // pos starts at 1 and grows after each add, so the loop stops once five rows are
                // collected.
                if (pos > 5)
                {
                    break;
                }
            }
            _item_list.UpdateItems(list, OnInitItem);
        }
    }

    void OnInitItem(GameObject item, RankInfo info)
    {
        int h = info.harm;
        // Example: 1000 shows as "1000", while 1500 becomes 1.5 and shows as "1.5k".
        bool showSmall = (h <= 1000);
        if(showSmall)
        {
            item.SetText("txt_cur", h.ToString());
        }
        else
        {
            item.SetText("txt_cur", (h / 1000.0f).ToString("F1") + "k");
        }
        
        item.FindChild("txt_nick").SetTextAndStyle(info.nick,TextStyleId.Green_01);
    }

    int _sortharm( PackDragonTrain.ScoreRankItem t1, PackDragonTrain.ScoreRankItem t2)
    {
        // A negative result puts the lower rank number first, so the order is ascending by rank.
        return t1.rank - t2.rank;
    }

    void UpdateSelfInfo()
    {
        bool showSmall = false;
        // A hidden panel keeps its previous self texts until OnShow runs.
        if(Visible)
        {
            int h = _model.SelfRank.score;
            showSmall = (h <= 1000);
            if (h <= 1000)
            {
                SetText("txt_self_score", h.ToString());
            }
            else
            {
                SetText("txt_self_score", (h / 1000.0f).ToString("F1") + "k");
            }
            SetText("txt_self_rank", _model.SelfRank.rank.ToString());
        }
    }

    class RankInfo
    {
        public int rank;
        public int harm;
        public string nick;
        public int camp;
    }
}
