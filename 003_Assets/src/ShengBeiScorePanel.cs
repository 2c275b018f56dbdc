/*
 * Shows a top-five score list plus the player's own score and rank, read from the shared shengbei
 * model. OnShow draws whatever data the model already holds, then subscribes to its two update
 * events. OnHide removes those handlers, so the panel only redraws while visible. OnInit has to
 * run first to cache the model and the child widgets.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShengBeiScorePanel : mygui2.MyPanel2
{
    private ShengBeiModel _model;

    private UnityEngine.GameObject _my_score;

    private UnityEngine.GameObject _my_rank;

    private UnityEngine.UI.List _item_list;



    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.shengbei.model;
        _my_score = base.FindChild("Text", false);
        _my_rank = base.FindChild("Text (1)", false);
        _item_list = base.FindChild<UnityEngine.UI.List>("Scroll View/Viewport/Content", false);
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        UpdateScore();
        SelfUpdate();
        // Drawing before subscribing means existing data appears at once, without waiting for the
        // next event.
        PluginMM.shengbei.model.EventTop5ScoreUpdate += UpdateScore;
        PluginMM.shengbei.model.EventSelfScoreUpdate += SelfUpdate;
    }

    protected override void OnHide()
    {
        // These are the same handlers added in OnShow, so a hidden panel stops redrawing on
        // updates.
        PluginMM.shengbei.model.EventTop5ScoreUpdate -= UpdateScore;
        PluginMM.shengbei.model.EventSelfScoreUpdate -= SelfUpdate;
    }

    void UpdateScore()
    {
        PackShenBeiWar.PKM2C_SHENBEIWAR_TOP5_SCORE score = _model._war_top5_score;
        // A null packet, a null list or an empty list all clear the rows, so stale entries never
        // remain.
        if (score == null || score.top5score == null || score.top5score.Count == 0)
        {
            _item_list.RemoveAllItems();
        }
        else
        {
            _item_list.UpdateItems(score.top5score, OnInitItem);
        }
    }

    void OnInitItem(GameObject item,PackShenBeiWar.ShenBeiWarRoleScore score)
    {
        mygui_ext.SetText(item, "Score", score.score.ToString());
        mygui_ext.SetText(item, "Name", score.nick.ToString());

        mygui_ext.SetActive(item, "Text_Y", false, true);
        mygui_ext.SetActive(item, "Text_R", false, true);
    }
     
    void SelfUpdate()
    {
        PackShenBeiWar.PKM2C_SHENBEIWAR_SELF_SCORE score = _model._war_self_score;
        // Until a self-score arrives, the score and rank texts keep their previous contents.
        if (score != null)
        {
            mygui_ext.SetText(_my_score, score.score.ToString());
            mygui_ext.SetText(_my_rank, score.rank.ToString());
        }
    }
}
