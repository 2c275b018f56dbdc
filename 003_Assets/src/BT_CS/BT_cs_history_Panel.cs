/*
 * Shows past fight results in a list. Showing the panel subscribes to the model's history event
 * and calls GetPreWarFightHistory. When the event fires, UpdateUI passes each cs_pk_history entry
 * to SetMemberItem, which fills one row. Hiding the panel unsubscribes the handler.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using PackWorldCup;
using UnityEngine.UI;
using PackCommon;
using mygui2;
using PackBestTeam;

public class BT_cs_history_Panel : MyPanel2
{
    private List _item_list;

    protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<List>("panel/list/@List", false, true);
    }
    protected override void OnShow()
    {
        // The handler is subscribed before the call, so an update raised during
        // GetPreWarFightHistory is still caught.
        PluginMM.best_team.model.EventPreWarFightHistroyUpdate += HandleTopListEvent;
        PluginMM.best_team.model.GetPreWarFightHistory();
    }
    protected override void OnHide()
    {
        PluginMM.best_team.model.EventPreWarFightHistroyUpdate -= HandleTopListEvent;
    }

    private void HandleTopListEvent()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        PKB2C_BEST_TEAM_GET_PK_HISTORY_CS list = PluginMM.best_team.model.PreHistory;
        // Nothing is drawn until the history and its members list both exist. In that case the
        // list keeps whatever items it already had.
        if (list == null) return;
        if (list.members == null) return;
        _item_list.UpdateItems<cs_pk_history>(list.members, SetMemberItem, 0);
    }
    void SetMemberItem(GameObject item,cs_pk_history info)
    {
        item.SetText("world_cup/win_txt", Lang.GetString("BT.CS.HISTORY.TXT1", info.win, info.lose, info.lunkong));
        item.SetText("world_cup/score_txt", info.score.ToString());
        item.SetText("world_cup/name_txt", info.nick);
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_close":
                {
                    Hide();
                }
                break;
        }
    }
}
