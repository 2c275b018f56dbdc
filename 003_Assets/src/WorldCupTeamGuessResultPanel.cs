/*
 * Shows the player's team-guess result from the world cup model: a win-percentage line, the
 * player's own guess count and percentage, and a list of nicknames. The panel subscribes to the
 * model's result-update event while shown and unsubscribes on hide, redrawing once on show and
 * again on every event. Its buttons either close the panel or open a new guess panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldCupTeamGuessResultPanel : mygui2.MyPanel2
{
    private WorldCupModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.worldcup.model;
    }

    protected override void OnShow()
    {
        _model.EventTeamGuessResultUpdate += UpdateUI;
        // Draws at once so the panel shows data the model already holds, without waiting for the
        // next update event.
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.EventTeamGuessResultUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        var info = _model.TeamGuessResult;
        // While the result is null nothing is redrawn, so any earlier text and list stay as they
        // were.
        if (null != info)
        {
            base.SetText("power", Lang.GetString("120_00002", info.win_percent));
            SetText("SGAZ8aI0WJEYJnH1mOfB/Text", Lang.GetString("120_00003", info.my_guess_num, info.my_percent));
            var top = FindChild<List>("top_30");
            top.UpdateItems(info.arr_nick, OnInitNick);
        }
    }

    private void OnInitNick(GameObject item, string nick)
    {
        var txt = item.GetComponent<Text>();
        // The player's own entry is found by comparing nick strings, so another player with the
        // same nick gets the same color.
        if (nick == PluginMM.role.model.role.nick)
        {
            txt.color = TextStyleUtils.GetColor(TextStyleId.TEAM_NORMAL);
        }
        else
        {
            txt.color = TextStyleUtils.GetColor(TextStyleId.TEAM_CARD_TOP_NICK);
        }
        txt.text = nick;
    }

    protected override void OnClick(string id)
    {
        if (id == "SGAZ8aI0WJEYJnH1mOfB/back_btn")
        {
            Hide();
        }
        else if (id == "btnGuess")
        {
            var panel = new WorldCupTeamGuessPanel();
            panel.Show();
        }
    }
}
