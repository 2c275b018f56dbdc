/*
 * Draws the team prediction result from the shared model into eight fixed result slots, one slot
 * per team entry in list order. Each slot's numbered icons show one country's flag sprite and a
 * marker for whether that country was chosen. OnInit must collect the slots before OnShow draws,
 * and the panel redraws only when shown, with no model event subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using PackWorldCup;
using UnityEngine.UI;
using mygui2;

public class WorldCupMyTeamPredictPanel : MyPanel2
{
    private WorldCupModel _model;
    private List<GameObject> _team_objects = new List<GameObject>();

    #region Inherit

    protected override void OnInit()
    {
        base.OnInit();

        this._model = PluginMM.worldcup.model;

        // Clearing first keeps the list at exactly eight slots if OnInit runs again.
        this._team_objects.Clear();
        this._team_objects.Add(this.FindChild("GuessResultItem_1", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_2", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_3", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_4", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_5", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_6", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_7", false, true));
        this._team_objects.Add(this.FindChild("GuessResultItem_8", false, true));
    }

    protected override void OnShow()
    {
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }

    #endregion

    #region Private

    private void UpdateUI()
    {
        int index = 0;
        // Teams map to slots by position, so team_info may hold at most eight entries; a ninth
        // would index past the slot list.
        foreach (WorldCupTeamInfo team in this._model.TeamPredictResult.team_info)
        {
            GameObject item = this._team_objects[index];
            this.UpdateTeamInfo(item, team);

            index++;
        }
    }

    private void UpdateTeamInfo(GameObject obj, WorldCupTeamInfo team)
    {
        // Icon children are numbered from 1, so the first country fills icon1 and the second
        // icon2.
        int index = 1;
        foreach (WorldCupTeamCountryInfo country in team.country_info)
        {
            GameObject item = null;
            item = mygui_ext.FindChild(obj, string.Format("icon{0}", index), false, true);
            // The sprite path ends with the country id, e.g. id 7 gives "common/Icon/country/7".
            mygui_ext.SetSprite(item, "common/Icon/country/" + country.country_id);
            mygui_ext.SetActive(item, "image_choice", country.is_choice, true);
            index++;
        }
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
        }
    }

    #endregion
}
