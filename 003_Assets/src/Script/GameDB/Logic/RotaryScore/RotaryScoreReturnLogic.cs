/*
 * Drives the score-return activity screen. OnShow asks the model for fresh data and redraws at
 * once. The ScoreReturnInfoUpEvent handler, subscribed in OnInit and removed in OnTerm, redraws
 * again when the model raises the event. While score_return_data is null, every child is hidden.
 * Otherwise the screen fills a countdown to cur_opeinfo.etime, the returned score, a progress
 * track over the voucher tiers and a line for yesterday. Clicks open the VIP voucher panel or the
 * score shop.
 */
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

internal class RotaryScoreReturnLogic : UILogic
{
	private RotaryScoreControl _ctrl;

	/// <summary>
	/// Supplies etime for the countdown and must be set before the screen shows.
	/// </summary>
	public OpeActivityMenu cur_opeinfo;

	protected override void OnInit()
	{
		_ctrl.model.ScoreReturnInfoUpEvent += ScoreReturnInfoUpEvent;
	}

	protected override void OnShow()
	{
		_ctrl.model.SendGetScoreReturnInfo();
		// The data may not have arrived yet, so this first draw can hide everything until the
		// update event redraws.
		UpdateUI();
	}

	private void WishTreeInfoUpEvent()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
	}

	protected override void OnTerm()
	{
		_ctrl.model.ScoreReturnInfoUpEvent -= ScoreReturnInfoUpEvent;
	}

	protected override void OnClick(string id)
	{
		if (id == "mask_B_gotoPrivilegeVIP")
		{
			PluginMM.voucher.ShowPanel("vipQuanYi");
		}
		if (id == "mask_A_more")
		{
			PluginMM.shop.ShowPanel("jifenShop", 0);
		}
	}

	protected override void OnChange(string id)
	{
	}

	private void ScoreReturnInfoUpEvent()
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		if (!Visible)
		{
			return;
		}
		GameObject mask_A_go = FindChild("FrameA_mask", false, true);
		bool have_data = (_ctrl.model.score_return_data != null);
		if (have_data)
		{
			mygui_ext.SetChildsActiveIfNeed(gameObject, true);
			UpdateTimeOutUI(mask_A_go);
			UpdateScoreInfoUI(mask_A_go);
			UpdateReturnProcess();
			UpdateBottomUI();
		}
		else
		{
			mygui_ext.SetChildsActiveIfNeed(gameObject, false);
		}
	}

	private void UpdateTimeOutUI(GameObject go_top)
	{
		GameObject top_time_go = mygui_ext.FindChild(go_top, "top_time", false, true);
		mygui_ext.SetActiveIfNeed(top_time_go, true);
		long newTime = cur_opeinfo.etime - TimeUtils.GetServerTimeSec();
		// 345600 seconds is four days. From four days on, whole days are shown, so 400000 seconds
		// shows 4. Below that, a dynamic text fed by GetTimeoutText counts down to etime.
		if (newTime >= 345600)
		{
			mygui_ext.SetText(top_time_go, (cur_opeinfo.etime - TimeUtils.GetServerTimeSec()) / 86400 + Lang.GetString("107550"));
		}
		else
		{
			mygui_ext.SetDynText(mygui_ext.FindChild<Text>(top_time_go, "time_txt", false, true), GetTimeoutText, cur_opeinfo.etime, 0.5f);
		}
	}

	private void UpdateScoreInfoUI(GameObject go_top)
	{
		GameObject top_score_go = mygui_ext.FindChild(go_top, "top_score", false, true);
		GameObject top_jifen_go = mygui_ext.FindChild(top_score_go, "score_num", false, true);
		int jifen_return = _ctrl.model.score_return_data.jifen_return;
		mygui_ext.SetText(top_jifen_go, jifen_return.ToString());
		mygui_ext.SetText(mygui_ext.FindChild(top_score_go, "FrameA_name", false, true), Lang.GetString("284526"));
	}

	private void UpdateReturnProcess()
	{
		float onlineTime = 0f;
		GameObject go = FindChild("FrameC_mask", false, true);
		List<KeyValuePair<int, int>> voucher_dangwei_list = new List<KeyValuePair<int, int>>();
		// A (0,0) seed tier makes the track start at zero.
		voucher_dangwei_list.Add(new KeyValuePair<int, int>(0, 0));
		// The config is read as DictionaryEntry pairs of cost threshold and percent. These come in
		// no guaranteed order, so the list is sorted by key below.
		foreach (DictionaryEntry data in _ctrl.model.score_return_data.jifen_return_conf)
		{
			int cost = Convert.ToInt32(data.Key);
			int voucher_num = Convert.ToInt32(data.Value);
			voucher_dangwei_list.Add(new KeyValuePair<int, int>(cost, voucher_num));
		}
		voucher_dangwei_list.Sort(delegate(KeyValuePair<int, int> a, KeyValuePair<int, int> b)
		{
			if (a.Key < b.Key)
			{
				return -1;
			}
			if (a.Key > b.Key)
			{
				return 1;
			}
			return 0;
		});
		UnityEngine.UI.List list_C = mygui_ext.FindChild<UnityEngine.UI.List>(go, "FrameA_list", false, true);
		list_C.UpdateItems<KeyValuePair<int, int>>(voucher_dangwei_list, delegate(GameObject go_item, KeyValuePair<int, int> voucher_dangwei)
		{
			// The largest key is passed so the last tier's marker image can be hidden.
			SetKeduItemData(go_item, voucher_dangwei, voucher_dangwei_list[voucher_dangwei_list.Count - 1].Key);
		}, 0);
		GameObject top_go = mygui_ext.FindChild(go, "FrameC_top", false, true);
		int return_percent = _ctrl.model.score_return_data.return_percent;
		// FindIndex returns the first match, so a return_percent of 0 lands on the seed at index
		// 0.
		int lastindex = voucher_dangwei_list.FindIndex((KeyValuePair<int, int> x) => x.Value == return_percent);
		// Tiers sit evenly spaced. With keys 0, 100 and 300 and lastindex 1, the position is 1/2 =
		// 0.5.
		onlineTime = (float)lastindex / (float)(voucher_dangwei_list.Count - 1);
		if (lastindex < voucher_dangwei_list.Count - 1)
		{
			float nextTime = (float)(lastindex + 1) / (float)(voucher_dangwei_list.Count - 1);
			if (voucher_dangwei_list[lastindex].Key < _ctrl.model.score_return_data.voucher_today)
			{
				// Adds partial progress toward the next tier. A voucher_today of 200 adds
				// (200-100)/((300-100)*2) = 0.25, which gives 0.75.
				onlineTime += (float)(_ctrl.model.score_return_data.voucher_today - voucher_dangwei_list[lastindex].Key) / (float)((voucher_dangwei_list[lastindex + 1].Key - voucher_dangwei_list[lastindex].Key) * (voucher_dangwei_list.Count - 1));
			}
			// Caps the position at the next tier. A voucher_today of 500 would give 1.5 and is
			// clamped to 1.0.
			if (onlineTime >= nextTime)
			{
				onlineTime = nextTime;
			}
		}
		mygui_ext.FindChild<ClipSlider>(top_go, "Slider", false, true).Value = onlineTime;
	}

	private void SetKeduItemData(GameObject go_item, KeyValuePair<int, int> voucher_dangwei, int last_key)
	{
		// Only the tier matching the current return percent gets highlight styles, and the
		// zero-value seed never does.
		TextStyleId TS_Phase2 = (voucher_dangwei.Value > 0 && _ctrl.model.score_return_data.return_percent == voucher_dangwei.Value) ? TextStyleId.TS_301 : TextStyleId.TS_601;
		TextStyleId TS_Phase3 = (voucher_dangwei.Value > 0 && _ctrl.model.score_return_data.return_percent == voucher_dangwei.Value) ? TextStyleId.TS_702 : TextStyleId.TS_601;
		mygui_ext.SetTextAndStyle(mygui_ext.FindChild(go_item, "item_number1", false, true), (voucher_dangwei.Key > 0) ? ("␣" + voucher_dangwei.Key) : "", TS_Phase2);
		mygui_ext.SetTextAndStyle(mygui_ext.FindChild(go_item, "item_number2", false, true), (voucher_dangwei.Value > 0) ? string.Format("{0}%", voucher_dangwei.Value) : "", TS_Phase3);
		// The marker image is hidden for the seed and for the final tier.
		go_item.GetComponent<Image>().enabled = (voucher_dangwei.Key > 0 && last_key != voucher_dangwei.Key);
	}

	private void UpdateBottomUI()
	{
		PackRotaryJiFen.M2C_ROTARY_JIFEN_RETURN data = _ctrl.model.score_return_data;
		GameObject go = FindChild("FrameB_yestoday", false, true);
		mygui_ext.SetText(go, Lang.GetString("284601", new object[2]
		{
			data.voucher_today,
			data.jifen_yesterday
		}));
	}

	private static string GetTimeoutText(object text, object data)
	{
		// data is the end time boxed by SetDynText. When no time remains, the text for "107601" is
		// shown instead.
		int timeout = Convert.ToInt32(data);
		int time = timeout - TimeUtils.GetServerTimeSec();
		string newText = (time > 0) ? TimeUtils.Format_Time_By_Seconds(time, true) : Lang.GetString("107601");
		return newText;
	}
}
