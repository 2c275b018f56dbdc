/*
 * Shows a high-score reward popup for RewardID and Score, which must be set before showing. On
 * show, a timed effect task hides the button and blocks clicks. The task's leave callback then
 * re-enables the button and fills the reward list and score texts from the table entry for
 * RewardID. A click closes the panel and triggers a model update, but only once the effect has
 * finished and the close time has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using mygui2;
using entity;
public class LabaGaofenPanel : MyPanel2
{
	private LabaModel _model;
	public int RewardID;
	public int Score;
	private long _can_close_time;
	private bool _play_effect;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		this._depth = 3000;
		this._model = PluginMM.laba.model;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Clicks stay ignored for 2300 ms after showing, longer than the 1300 the effect yields.
		_can_close_time = TimeUtils.GetGameTimeMs() + 2300;
		StartTask("216", _Effect());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _Effect()
	{
		// The UI is built only here, so its contents appear after the effect task leaves.
		Task.SetLeave(delegate()
		{
			_play_effect = false;
			SetActive("btn", true);
			UpdateUI();
		}
		);
		_play_effect = true;
		SetActive("btn", false);
		PluginMM.mainui.PlayEffect("laba/images/gaofen_hong", 0.0F);
		yield return 1300;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		LabaHighScoreReward info = DB.LabaHighScoreRewardMap[RewardID];
		Hashtable reward = info.reward;
		List<EquipItem> list = new List<EquipItem>();
		// Each entry maps an item id key to a stack count, both parsed from their string form.
		foreach (DictionaryEntry item_kv in reward)
		{
			EquipItem item = new EquipItem();
			item.equip_id = ConvertUtils.ToInt(item_kv.Key.ToString());
			item.stack_num = ConvertUtils.ToInt(item_kv.Value.ToString());
			list.Add(item);
		}
		FindChild<UnityEngine.UI.List>("list", false, true).UpdateItems<EquipItem>(list, this.OnInitItem, 0);
		SetText("score", Lang.GetString("laba_score_score_text1", info.score));
		FindChild<UnityEngine.UI.ArtText>("score_sz", false, true).text = Score.ToString();
		PlayEffect("gong", FindChild("hs", false, true), Vector2.zero, float.MaxValue, -5);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitItem(UnityEngine.GameObject item, EquipItem info)
	{
		item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (_play_effect)
		{
			return;
		}
		// Ids starting with "gs" never close the panel.
		bool _is_gs = (id.StartsWith("gs"));
		if (_is_gs)
		{
			return;
		}
		bool cond4 = TimeUtils.GetGameTimeMs() > _can_close_time;
		if (cond4)
		{
			this.Hide();
			PluginMM.laba.model.TiggerEventUpdate();
		}
	}
}
