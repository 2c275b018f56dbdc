/*
 * Shows a score list and the player's own score and rank from the shared model. OnInit caches the
 * list and text objects, and OnShow subscribes to the model's two update events and refreshes both
 * views at once. OnHide removes the same handlers, and UpdateScore builds list rows through
 * OnInitItem.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;
using PackFinalWar;

public class MoriScorePanel : MyPanel2
{
    MoriModel _model;
    GameObject _my_score;
    GameObject _my_rank;
    UnityEngine.UI.List _item_list;

     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<UnityEngine.UI.List>("list");
        _my_rank = FindChild("txt_rank");
        _my_score = FindChild("txt_score");
        _model = PluginMM.mori.model;
    }
     [MethodImpl(MethodImplOptions.NoInlining)]public override bool OnPressBack()
    {
        return false;
    }
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnShow()
    {
        // Handlers are removed again in OnHide, so only a shown panel reacts; the direct calls
        // below show current data without waiting for an event.
        PluginMM.mori.model.EventScorelistUpdate += UpdateScore;
        PluginMM.mori.model.EventSelfScoreUpdate += SelfUpdate;
        UpdateScore();
        SelfUpdate();
    }
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnHide()
    {
        PluginMM.mori.model.EventScorelistUpdate -= UpdateScore;
        PluginMM.mori.model.EventSelfScoreUpdate -= SelfUpdate;
    }

     [MethodImpl(MethodImplOptions.NoInlining)]void UpdateScore()
    {
        List<FinalWarRoleScore> list = _model.ScoreList;
        bool empty;
        // A null list is treated like an empty one and clears every row.
        if(list == null){
            empty = true;
        }else{
            empty = list.Count == 0;
        }
        if (empty)
        {
            _item_list.RemoveAllItems();
        }
        else
        {
            _item_list.UpdateItems<FinalWarRoleScore>(list, OnInitItem);
        }
    }
     [MethodImpl(MethodImplOptions.NoInlining)]void OnInitItem(GameObject item, FinalWarRoleScore score)
    {
        item.SetText("txt_name", score.nick.ToString());
        item.SetText("txt_score", score.score.ToString());
        // Any rank up to 3 shows the number background: rank 2 shows it, rank 4 hides it.
        bool find = score.rank <= 3;
        item.SetActive("bg_number", find);
    }
     [MethodImpl(MethodImplOptions.NoInlining)]void SelfUpdate()
    {
        PKM2C_FINALWAR_SELF_SCORE score = _model.SelfScore;
        // With no self score, the score and rank texts keep whatever they showed before.
        if (score != null)
        {
            _my_score.SetText(score.score.ToString());
            _my_rank.SetText(score.rank.ToString());
        }
    }
}
