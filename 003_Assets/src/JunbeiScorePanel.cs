/*
 * Shows a ranking panel with the top-five score list and the player's own score and rank, both
 * read from the junbei model. OnShow subscribes to the model's two update events and draws both
 * parts at once. OnHide removes those handlers, so updates reach the panel only while it is shown.
 */
using System.Runtime.CompilerServices;
using GameObject = UnityEngine.GameObject;
using UnityEngine.UI;
using mygui2;
using PackJunBeiWar;

public class JunbeiScorePanel : MyPanel2
{
    JunbeiModel _model;
    GameObject _my_score;
    GameObject _my_rank;
    List _item_list;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.junbei.model;

        _my_score = this.FindChild("v/score/tScoreValue", false, true);
        _my_rank = this.FindChild("v/score/tNumValue", false, true);
        _item_list = this.FindChild<List>("v/rank");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnPressBack()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.junbei.model.EventJTop5ScoreUpdate += UpdateScore;
        // Draws the current data now instead of waiting for the next event.
        UpdateScore();

        SelfUpdate();
        PluginMM.junbei.model.EventJSelfScoreUpdate += SelfUpdate;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.junbei.model.EventJTop5ScoreUpdate -= UpdateScore;
        // Without these removals, a hidden panel would keep redrawing, and each later show would
        // add another copy of each handler.
        PluginMM.junbei.model.EventJSelfScoreUpdate -= SelfUpdate;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateScore()
    {
        var t = _model._war_top5_score;
        // When the top-five data is null or empty, the list is cleared.
        if (t == null || t.top5score == null || t.top5score.Count == 0)
        {
            _item_list.RemoveAllItems(false);
        }
        else
        {
            _item_list.UpdateItems(t.top5score, OnInitItem);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnInitItem(GameObject item, JunBeiWarRoleScore score)
    {
        mygui_ext.SetText(item, "v/tName", score.nick.ToString());
        // Both rank widgets are hidden on every row, so each row shows only a name and a score.
        mygui_ext.SetActive(item, "v/tRank/tNum", false, true);
        mygui_ext.SetActive(item, "v/tRank/iRank", false, true);
        mygui_ext.SetText(item, "v/tScore/tNum", score.score.ToString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SelfUpdate()
    {
        var s = _model._war_self_score;
        // When the self score is null, the texts from the last update stay as they are.
        if (s != null)
        {
            mygui_ext.SetText(_my_score, s.score.ToString());
            mygui_ext.SetText(_my_rank, s.rank.ToString());
        }
    }
}
