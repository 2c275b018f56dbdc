/*
 * Displays the final guess result held in the shared model: either a list of winning nicknames or
 * a no-winner message with a percentage, plus this server's guess count and percentage. OnShow
 * subscribes UpdateUI to the model's result-update event and draws once, and OnHide unsubscribes,
 * so the panel only refreshes while shown.
 */
using System.Collections.Generic;
using UnityEngine;
using PackWorldCup;
using UnityEngine.UI;
using mygui2;

public class WorldCupFinalGuessResultPanel : MyPanel2
{
    private WorldCupModel _model;

    #region Inherit

    protected override void OnInit()
    {
        base.OnInit();

        this._model = PluginMM.worldcup.model;
    }

    protected override void OnShow()
    {
        this._model.EventFinalGuessResultUpdate += UpdateUI;
        this.UpdateUI();
    }

    protected override void OnHide()
    {
        this._model.EventFinalGuessResultUpdate -= UpdateUI;
    }

    #endregion

    #region Private

    private void UpdateUI()
    {
        B2C_WORLDCUP_FINAL_GUESS_RESULT result = this._model.FinalGuessResult;

        // A null result leaves whatever the panel already displays untouched.
        if (result != null)
        {
            // Exactly one of the no-winner text and the winner container is active, chosen by
            // whether any nicknames came back.
            if (result.arr_nick.Count > 0)
            {
                this.SetActive("text_no_winner", false);
                this.SetActive("parent_winner", true);
            }
            else
            {
                this.SetActive("text_no_winner", true);
                this.SetText("text_no_winner", Lang.GetString("活动-世界杯-冠军竞猜-没有猜中冠军玩家", result.win_percent));
                this.SetActive("parent_winner", false);
            }

            this.SetText("text1", Lang.GetString("活动-世界杯-冠军竞猜-结果页的本服竞猜结果", result.my_guess_num, result.my_percent));

            // The list is refreshed even when arr_nick is empty, so it is cleared rather than left
            // with older names.
            this.FindChild<UnityEngine.UI.List>("List_winner", false, true).UpdateItems(result.arr_nick, this.OnInitNick, 0);
        }
    }

    private void OnInitNick(GameObject item, string nick)
    {
        Text label = item.GetComponent<Text>();

        // The local player's own nickname is tinted differently from everyone else's, so they can
        // spot their name in the list.
        if(nick == PluginMM.role.model.role.nick)
        {
            label.color = TextStyleUtils.GetColor(TextStyleId.Yellow_501);
        }
        else
        {
            label.color = TextStyleUtils.GetColor(TextStyleId.Grey_301);
        }

        label.text = nick;
    }
    #endregion

    #region Callback

    protected override void OnClick(string id)
    {
        switch(id)
        {
            case "Button_close":
                this.Hide();
                break;
            case "Button_my_team":
                {
                    // Each click opens a new guess panel instance while this result panel stays
                    // shown.
                    WorldCupFinalGuessPanel panel = new WorldCupFinalGuessPanel();
                    panel.Show();
                }
                break;
        }
    }

    #endregion
}
