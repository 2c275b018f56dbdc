/*
 * Shows every country from the country table in a scroll list and lets the player mark one as
 * their champion pick. Showing the panel subscribes UpdateUI to the model's prediction event, and
 * hiding it unsubscribes, so list refreshes happen only while the panel is visible. Clicks on
 * countries only toggle a local selection and its highlight. The choice reaches the model only
 * through the confirm button, inside the prediction time window and with a non-zero selection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using mygui2;
using entity;

public class WorldCupChampionPredictPanel : MyPanel2
{
	/// <summary>
	/// Selected country id; 0 means nothing is selected.
	/// </summary>
	int _country_id;
	WorldCupModel _model;
	/// <summary>
	/// Row currently highlighted, so that its highlight can be turned off when another row is
	/// picked.
	/// </summary>
	GameObject _last_choose;

	protected override void OnInit()
	{
		base.OnInit();
		this._model = PluginMM.worldcup.model;
	}

	protected override void OnShow()
	{
		this._last_choose = null;
		this._model.EventChampionPredictUpdate += this.UpdateUI;
		this.UpdateUI();
	}

	protected override void OnHide()
	{
		this._model.EventChampionPredictUpdate -= this.UpdateUI;
	}

	void UpdateUI()
	{
		// Each refresh overwrites any unconfirmed local pick with the model's stored prediction.
		this._country_id = this._model.ChampionPredictInfo;
		base.FindChild<UnityEngine.UI.List>("Content1/Scroll View/Viewport/List1", false, true).UpdateItems<entity.WorldCupCountryBase>(DB.WorldCupCountryBaseList, this.OnInitCountry, 0);
	}

	void OnInitCountry(GameObject item, WorldCupCountryBase country)
	{
		mygui_ext.SetSprite(item, "world_cup_country_" + country.id);
		mygui_ext.SetActive(item, "Image1", country.id == this._country_id, true);
		bool flag = country.id == this._country_id;
		if (flag)
		{
			this._last_choose = item;
		}
		mygui_ext.SetData(item, country);
	}

	protected override void OnClick(string id)
	{
		if (id.StartsWith("country_"))
		{
			// The strict comparisons allow clicks exactly at the begin and end times.
			bool flag = TimeUtils.GetServerTimeSec() < this._model.TimeInfo.champion_predict_begin_time;
			if (flag)
			{
				BaseMM.notice.ShowTip(Lang.GetString("__WORLD_CUP_NOT_OPEN_TIP"));
				return;
			}
			flag = TimeUtils.GetServerTimeSec() > this._model.TimeInfo.champion_predict_end_time;
			if (flag)
			{
				BaseMM.notice.ShowTip(Lang.GetString("__WORLD_CUP_NOT_OPEN_TIP"));
				return;
			}
			WorldCupCountryBase country = mygui_ext.GetData(this._cur_sender) as WorldCupCountryBase;
			// Clicking the selected country again clears the selection, setting the id to 0.
			if (country.id != this._country_id)
			{
				if (this._last_choose != null)
				{
					mygui_ext.SetActive(this._last_choose, "Image1", false, true);
				}
				this._country_id = country.id;
				mygui_ext.SetActive(this._cur_sender.gameObject, "Image1", true, true);
				this._last_choose = this._cur_sender.gameObject;
				BaseMM.notice.ShowTip(Lang.GetString("__WORLD_CUP_VOTE_TIP", DB.WorldCupCountryBaseMap[this._country_id].title));
			}
			else
			{
				mygui_ext.SetActive(this._cur_sender.gameObject, "Image1", false, true);
				this._country_id = 0;
				this._last_choose = null;
			}
		}
		else if (id == "Content1/Btn1")
		{
			base.Hide();
		}
		else if (id == "Content1/Btn2")
		{
			bool flag = TimeUtils.GetServerTimeSec() < this._model.TimeInfo.champion_predict_begin_time;
			if (flag)
			{
				BaseMM.notice.ShowTip(Lang.GetString("__WORLD_CUP_NOT_OPEN_TIP"));
			}
			else
			{
				flag = TimeUtils.GetServerTimeSec() > this._model.TimeInfo.champion_predict_end_time;
				if (flag)
				{
					BaseMM.notice.ShowTip(Lang.GetString("__WORLD_CUP_NOT_OPEN_TIP"));
				}
				else
				{
					flag = this._country_id == 0;
					if (flag)
					{
						BaseMM.notice.ShowTip(Lang.GetString("__WORLD_CUP_NO_CHAMPION_COUNTRY"));
					}
					else
					{
						this._model.ChampionPredict(this._country_id);
					}
				}
			}
		}
	}
}
