/*
 * Shows the outcome of the world cup champion prediction: the winning country's icon, the
 * nicknames of those who picked it, and a line about the player's own pick. While shown, the panel
 * listens to the model's champion-result event and redraws on each one, and it also draws once
 * when it appears.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class WorldCupChampionPredictResultPanel : mygui2.MyPanel2
{
    private WorldCupModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.worldcup.model;
    }

    protected override void OnShow()
    {
        // The handler is added before the first draw so later results still refresh the panel.
        // OnHide removes the same handler, so a hidden panel stops updating.
        _model.EventChampionResultUpdate += UpdateUI;
        UpdateUI();
    }
    protected override void OnHide()
    {
        _model.EventChampionResultUpdate -= UpdateUI;
    }

    void UpdateUI()
    {
        // With no result yet, every widget keeps its current state.
        if (_model.ChampionPredictResult == null)
        {
            return;
        }
        FindChild(W_scpine, false, true).SetSprite("worldcup/icon_" + _model.ChampionPredictResult.win_country_id);
        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>(W_winName, false, true);
        list.UpdateItems(_model.ChampionPredictResult.arr_nick, OnInitNick, 0);

        // The hint is hidden when the player's country matches the winner. A country_id of 0 gets
        // a fixed string; any other id is looked up in WorldCupCountryBaseMap for its title.
        if (_model.ChampionPredictResult.country_id == _model.ChampionPredictResult.win_country_id)
        {
            SetActive(W_want_text, false);
        }
        else
        {
            SetActive(W_want_text, true);
            if (_model.ChampionPredictResult.country_id == 0)
            {
                SetText(W_want_text, Lang.GetString("worldcup-result-name"));
            }
            else
            {
                SetText(W_want_text, Lang.GetString("worldcup-result-predict", DB.WorldCupCountryBaseMap[_model.ChampionPredictResult.country_id].title));
            }
        }
        // An empty nick list swaps to the "no result" view instead.
        if (_model.ChampionPredictResult.arr_nick.Count == 0)
        {
            SetActive(W_result_have, false);
            SetActive(W_result_no, true);
        }
        else
        {
            SetActive(W_result_have, true);
            SetActive(W_result_no, false);
        }
    }

    void OnInitNick(GameObject item, string nick)
    {
        UnityEngine.UI.Text text = item.GetComponent<UnityEngine.UI.Text>();
        text.text = nick;
        // An exact nick match with the current role highlights that row in yellow; every other row
        // gets the normal style.
        if (nick == PluginMM.role.model.role.nick)
        {
            text.color = UnityEngine.UI.TextStyleUtils.GetColor(TextStyleId.M_yellow4);
        }
        else
        {
            text.color = UnityEngine.UI.TextStyleUtils.GetColor(TextStyleId.T_t6_s1);
        }
    }

    protected override void OnClick(string id)
    {
        string _id = id;
        switch (_id)
        {
            default:
                // Only the close button is handled; any other id is ignored.
                if (_id == W_close)
                {
                    Hide();
                    return;
                }
                break;
        }
    }
    const string W_result_no = "result_no";
    const string W_result_have = "result_have";
    const string W_want_text = "want_text";
    const string W_scpine = "scpine";
    const string W_winName = "winName";
    const string W_close = "close";
}
