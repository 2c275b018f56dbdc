/*
 * Displays the world cup final-stage guessing matches and lets the player open the betting panel
 * for one of them. On init it maps sixteen slot objects by order number, and while shown it
 * listens to the model's final-guess list event. Each redraw fills every slot from the server list
 * and keeps a looping effect running only on matches whose betting window is open. It also sets a
 * header that shows either the open window's end time or the next window's start time. Hiding the
 * panel stops all effects and unsubscribes.
 */
using System;
using System.Collections.Generic;
using PackWorldCup;
using entity;
using mygui2;
using UnityEngine;


public class WorldCupFinalGuessPanel : MyPanel2
{

	private WorldCupModel _model;

	/// <summary>
	/// Slot objects keyed by order_by, filled for 11 through 26 (16 slots); UpdateUI indexes it
	/// directly by the server's order_by.
	/// </summary>
	Dictionary<int, GameObject> _team_objs;

	/// <summary>
	/// Running effects keyed by order_by. It is created in OnShow and nulled in OnHide, so effect
	/// updates rely on the panel being shown.
	/// </summary>
	Dictionary<int, SimpleEffect> _xiazhu_effect;

	protected override void OnInit()
	{
		base.OnInit();

		_team_objs = new Dictionary<int, GameObject>();
		for (int i = 11; i <= 26; i++)
		{
			_team_objs[i] = FindChild("Team" + i);
		}

		_model = PluginMM.worldcup.model;
	}

	protected override void OnShow()
	{
		_xiazhu_effect = new Dictionary<int, SimpleEffect>();

		// The same handler is removed in OnHide. That removal keeps updates from reaching a hidden
		// panel whose effect map is null.
		_model.EventFinalGuessListUpdate += UpdateUI;
		UpdateUI();
	}

	protected override void OnHide()
	{
		foreach (var it in _xiazhu_effect)
		{
			if (it.Value != null)
			{
				it.Value.StopNow();
			}
		}
		_xiazhu_effect = null;

		_model.EventFinalGuessListUpdate -= UpdateUI;
	}

	//刷新界面
	void UpdateUI()
	{
		B2C_WORLDCUP_FINAL_GUESS_LIST a = _model.FinalGuessList;
		if (a == null) return;

		if (a.arr_data != null)
		{
			foreach (PackWorldCup.WorldCupFinalGuessInfo b in a.arr_data)
			{
				UpdateCompetition(_team_objs[b.order_by], b);
			}
		}

		DateTime now = TimeUtils.GetServerBeijingTime();

		//倒计时
		DateTime? begin = null;
		bool inguess = false;
		// The first window containing now sets the "ends at" header and returns. Otherwise the
		// earliest future start is kept. For example, with windows on days 1–3 and 5–7 and now on
		// day 4, begin becomes day 5 and TIP3 is shown.
		foreach (entity.WorldCupFinalGuess data in DB.WorldCupFinalGuessList)
		{
			DateTime BeginTime = TimeUtils.Parse_DateTime(data.begin_date);
			DateTime EndTime = TimeUtils.Parse_DateTime(data.end_date);

			// Editor test builds shift every window by DEBUG_CHANGE_TIME days. The same shift is
			// repeated in UpdateXiazhuEffect and OnClick, so all three must stay matched.
			if (UnityEngine.Application.isEditor && App.is_test_169)
			{
				BeginTime = BeginTime.AddDays(_model.DEBUG_CHANGE_TIME);
				EndTime = EndTime.AddDays(_model.DEBUG_CHANGE_TIME);
			}

			// Both comparisons are strict, so a time exactly at BeginTime or EndTime counts as
			// outside the window.
			if (now > BeginTime && now < EndTime)
			{
				inguess = true;
				SetText("TimeHead", Lang.GetString("#WORLDCUP_ONLINE_GUESS_TIP1", TimeUtils.BeijingTimeToServerTime(EndTime).ToString("yyyy-MM-dd HH:mm")));
				break;
			}

			if (now < BeginTime && (begin == null || BeginTime < begin))
				begin = BeginTime;
		}

		if (inguess)
			return; // 正在竞猜中

		if (begin != null)
			SetText("TimeHead", Lang.GetString("#WORLDCUP_ONLINE_GUESS_TIP3", TimeUtils.BeijingTimeToServerTime(begin.Value).ToString("yyyy-MM-dd HH:mm")));
		else
			SetText("TimeHead", "");
	}

	// 更新单个赛程
	void UpdateCompetition(GameObject go, PackWorldCup.WorldCupFinalGuessInfo info)
	{
		mygui_ext.SetData(go, info);
		UpdateXiazhuEffect(go, info); // 射蛋动画

		GameObject tg1 = go.FindChild("Target1");
		GameObject tg2 = go.FindChild("Target2");

		if (info.country_id1 != null)
			tg1.SetSprite("icon_contry_" + info.country_id1.Value);
		else
			tg1.SetSprite("img_team_hui");

		if (info.country_id2 != null)
			tg2.SetSprite("icon_contry_" + info.country_id2.Value);
		else
			tg2.SetSprite("img_team_hui");

		if (info.ratio != null)
		{
			go.SetActive("Lock", false, true);
			go.SetActive("Ratio", true, true);
			go.SetText("Ratio", info.ratio);
		}
		else
		{
			go.SetActive("Lock", true, true);
			go.SetActive("Ratio", false, true);
		}

		if (info.bet_country_id == null)
		{
			SetXiazhu(tg1, false);
			SetXiazhu(tg2, false);
			return;
		}

		// The bet is marked on whichever of the two teams it matches, and the other team is
		// cleared. A bet on neither team only logs an error and leaves both markers unchanged.
		if (info.bet_country_id.Value == info.country_id1.Value)
		{
			SetXiazhu(tg1, true, info.equip_num.Value);
			SetXiazhu(tg2, false);
		}
		else if (info.bet_country_id.Value == info.country_id2.Value)
		{
			SetXiazhu(tg2, true, info.equip_num.Value);
			SetXiazhu(tg1, false);
		}
		else
		{
			Log.LogError("下注的国家不在该场次中");
		}
	}

	//射蛋动画
	void UpdateXiazhuEffect(GameObject go, PackWorldCup.WorldCupFinalGuessInfo info)
	{
		entity.WorldCupFinalGuess db = DB.WorldCupFinalGuessMap[info.order_by];
		DateTime now = TimeUtils.GetServerBeijingTime();
		DateTime begin = TimeUtils.Parse_DateTime(db.begin_date);
		DateTime end = TimeUtils.Parse_DateTime(db.end_date);

		if (UnityEngine.Application.isEditor && App.is_test_169)
		{
			begin = begin.AddDays(_model.DEBUG_CHANGE_TIME);
			end = end.AddDays(_model.DEBUG_CHANGE_TIME);
		}

		PlayXiazhuEffect(go, info.order_by, now > begin && now < end);
	}

	//播放\停止射蛋动画
	void PlayXiazhuEffect(GameObject go, int order_by, bool b)
	{
		if (!b)
		{
			if (_xiazhu_effect.ContainsKey(order_by))
			{
				_xiazhu_effect[order_by].StopNow();
				_xiazhu_effect.Remove(order_by);
			}
			return;
		}

		// An effect that is already running is kept, so repeated refreshes do not stack copies.
		if (_xiazhu_effect.ContainsKey(order_by))
			return;

		// A float.MaxValue duration keeps the effect alive until StopNow is called when its window
		// closes or the panel hides.
		_xiazhu_effect[order_by] = PlayEffect("eff_worldcup_onlineGuss_1", go, new UnityEngine.Vector2(0, 0), float.MaxValue, -5);
	}

	//设置下注
	void SetXiazhu(GameObject country, bool b, int num = 0)
	{
		if (!b)
		{
			country.SetActive("InSelect", false, true);
			country.SetActive("Selected", false, true);
			country.SetActive("Num", false, true);
			return;
		}

		country.SetActive("InSelect", true, true);
		country.SetActive("Selected", true, true);
		country.SetActive("Num", true, true);

		country.SetText("Num", "X" + num);
	}


	protected override void OnClick(string id)
	{
		// Ids other than Target*, Close and Back are ignored.
		if (!id.StartsWith("Target"))
		{
			if (id == "Close" || id == "Back")
				Hide();
			return;
		}

		// The clicked target's match data comes from the slot that SetData tagged in
		// UpdateCompetition.
		PackWorldCup.WorldCupFinalGuessInfo info = mygui_ext.FindData<PackWorldCup.WorldCupFinalGuessInfo>(_cur_sender);
		if (info == null) return;


		entity.WorldCupFinalGuess db = DB.WorldCupFinalGuessMap[info.order_by];
		DateTime now = TimeUtils.GetServerBeijingTime();
		DateTime begin = TimeUtils.Parse_DateTime(db.begin_date);
		DateTime end = TimeUtils.Parse_DateTime(db.end_date);

		if (UnityEngine.Application.isEditor && App.is_test_169)
		{
			begin = begin.AddDays(_model.DEBUG_CHANGE_TIME);
			end = end.AddDays(_model.DEBUG_CHANGE_TIME);
		}

		if (!(now > begin && now < end)) // 时间读表
		{
			BaseMM.notice.ShowTip(Lang.GetString("#WORLDCUP_ONLINE_GUESS_TIP8"));
			return;
		}

		// At 9999 or more staked items, a tip is shown and the betting panel does not open.
		if (info.equip_num != null && info.equip_num.Value >= 9999)
		{
			BaseMM.notice.ShowTip(Lang.GetString("#WORLDCUP_ONLINE_GUESS_TIP11"));
			return;
		}

		// A missing bet or count is passed to the betting panel as 0.
		int bet_country = 0;
		if (info.bet_country_id != null)
			bet_country = info.bet_country_id.Value;

		int num = 0;
		if (info.equip_num != null)
			num = info.equip_num.Value;

		if (info.unique_key == null || info.country_id1 == null || info.country_id2 == null)
		{
			Log.LogError("场次数据不完整，无法下注");
			return;
		}

		WorldCupXiazhuPanel.ShowXiazhu(info.unique_key.Value, info.country_id1.Value, info.country_id2.Value, false, bet_country, num, info.order_by);
	}

}
