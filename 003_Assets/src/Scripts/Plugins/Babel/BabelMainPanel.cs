/*
 * Shows the player's progress through a numbered series of challenge levels and offers the fight,
 * reset, sweep-cooldown and reward actions for it. OnShow subscribes to model and counter events,
 * requests fresh info and starts a repeating reward refresh; OnHide undoes all three, so the two
 * must stay paired. UpdateUI is the central refresh: it redraws the five-level leaf strip and the
 * rewards, starts or stops the sweep countdown, and updates the red-dot flag. Most decisions
 * compare counter values, where the remaining uses are always taken as now_storeup_count minus
 * count.
 */
using task_guide;
using entity;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class BabelMainPanel: MyPanel2
{
	private MoneyBarLogic _moneybar;
	private BabelModel _model;
	private BabelControl _ctrl;
	private UnityEngine.UI.List _list;
	/// <summary>
	/// 1-based index of the leaf whose level equals the current level, written by SetLeafInfo.
	/// OnClickLeaf starts a fight only from this leaf, and while it is still 0 no leaf click does
	/// anything.
	/// </summary>
	private int _current_leaf_pos;
	
	protected override void OnInit()
	{
		base.OnInit();
		_moneybar.MoneyMask =  MoneyMask.Gold | MoneyMask.Silver;
		_ctrl = PluginMM.babel;
		_model = (PluginMM.babel as BabelControl).model;
		_list = FindChild<UnityEngine.UI.List>("list", false, true);
		_depth = 3000;
	}
	
	protected override void OnShow()
	{
		// The handlers are attached before AskInfo so that the reply can trigger a redraw.
		// UpdateUI then draws from whatever SelfInfo is already cached, and returns at once if
		// none exists yet.
		_model.EventSelfInfoUpdate += HandleEventSelfInfoUpdate;
		PluginMM.counter.model.CountersChangeEvent += HandleCountersChangeEvent;
		_model.AskInfo();
		UpdateUI();
		StartTask("TASK_NAME_REWARD_LIST", _UpdateRewardInfo());
	}

	void HandleCountersChangeEvent()
	{
		if (!this.Visible)
			return;
		// Only the counter 31 text is refreshed here; the rest of the panel waits for the next
		// self-info update.
		PackCounters.counter counter = PluginMM.counter.GetCounter(31);
		this.SetText("guang_mang_text", Lang.GetString("GUANG_MANG_TEXT", counter.now_storeup_count - counter.count));
	}
	
	protected override void OnHide()
	{
		_model.EventSelfInfoUpdate -= HandleEventSelfInfoUpdate;
		PluginMM.counter.model.CountersChangeEvent -= HandleCountersChangeEvent;

		StopTask("TASK_NAME_REWARD_LIST");
	}

	private IEnumerator _UpdateRewardInfo()
	{
		while(true)
		{
			SetRewardInfo();
			// The loop never ends by itself and is stopped by name in OnHide. It keeps the
			// remaining-time wording of the bonus reward text current while the panel stays open.
			yield return 60000;
		}
	}

	private void HandleEventSelfInfoUpdate()
	{
		if(!Visible)
			return;
		UpdateUI();
	}


	private void UpdateUI()
	{
		if (_model.SelfInfo == null)
			return;

		int now_max_babel_id = _model.SelfInfo.now_babel_id;
		SetLeafInfo();
		SetRewardInfo();
		
		// When raid_info is set, a sweep is running, so the countdown task is started. Otherwise
		// the countdown is hidden and its task is stopped, so a stale timer cannot keep writing
		// text.
		if(_model.SelfInfo.raid_info != null){
			SetText("time_text", Lang.GetString("BABEL_SAODANG_INFO"));
			SetActive("sao_dang", true);
			StartTask("sao_dang", _UpdateSaoDangCD());
		}else{
			SetActive("sao_dang", false);
			// The sweep-times text appears only when now_babel_id is exactly max_babel_id + 1; any
			// other pair shows the not-in-time message.
			if (now_max_babel_id == _model.SelfInfo.max_babel_id + 1)
			{
				PackCounters.counter val = PluginMM.counter.GetCounter(30);
				uint times = val.now_storeup_count - val.count;
				if (times == 0)
				{
					SetText("time_text", Lang.GetString("BABEL_NO_SAODANG_TIMES"));
				}
				else
				{
					SetText("time_text", Lang.GetString("BABEL_HAS_SAODANG_TIMES", times));
				}
			}
			else
			{
				SetText("time_text", Lang.GetString("BABEL_NOT_IN_TIME"));
			}
			StopTask("sao_dang");
		}

		{
			PackCounters.counter cc =  PluginMM.counter.GetCounter(31);
			uint count = cc.now_storeup_count - cc.count;
			this.SetText("guang_mang_text", Lang.GetString("GUANG_MANG_TEXT", count));
		}

		// Within MAX_LEVEL the fight button is shown and the leaf box hidden; beyond it the two
		// swap.
		if (now_max_babel_id <= BabelControl.MAX_LEVEL)
		{
			SetActive("leaf_box", false);
			SetActive("pk", true);
		}
		else 
		{
			SetActive("leaf_box", true);
			SetActive("pk", false);
		}
		CheckRedDot();
	}

	private void CheckRedDot()
	{
		// The flag is added only when all of these hold: counter 30 exists, no sweep is running,
		// now_babel_id equals max_babel_id + 1, the BabelFight guide is complete and the
		// BabelReset guide is not, and counter 30 has remaining uses.
		bool reset_show = false;

		PackCounters.counter count_table =  PluginMM.counter.GetCounter(30);
		if (count_table != null && _model.SelfInfo.raid_info == null && _model.SelfInfo.now_babel_id == _model.SelfInfo.max_babel_id + 1)
		{
			reset_show = GuideManager.IsComplete(GuideId.BabelFight);
		}

		if (reset_show)
		{
			reset_show = !GuideManager.IsComplete(GuideId.BabelReset);
		}

		if (!reset_show)
		{
			RemoveRedDot();
			return;
		}

		uint count = count_table.now_storeup_count - count_table.count;
		if (count != 0)
		{
			string key = "BABEL_STOREUP";
			UILogic.AddFlag(key, 0, null, false, -17f, -17f);
		}
	}
	
	private void RemoveRedDot()
	{
		string key = "BABEL_STOREUP";
		
		UILogic.RemoveFlag(key);
	}

	private IEnumerator _UpdateSaoDangCD()
	{
		GameObject item = this.FindChild("sao_dang", false, true);
		item.SetActive(true);
		// cd_expire is scaled from seconds to milliseconds to match GetServerTimeMs. Integer
		// division truncates toward zero, so 1500 ms left shows 1 s and −400 ms shows 0 s. The
		// item hides only once the time is a full second past expiry.
		long endTime = _model.SelfInfo.raid_info.cd_expire * 1000L;
		while(true)
		{
			long now = TimeUtils.GetServerTimeMs();
			int time = (int)((endTime - now) / 1000);
			if(time < 0)
			{
				item.SetActive(false);
				yield break;
			}
			mygui_ext.SetText(item, Lang.GetString("BABEL_TEMP_REWARD_COUNTDOWN", TimeUtils.Format_Time_By_Seconds(time, true)));
			yield return 500;
		}
	}

	private void SetRewardInfo()
	{
		if (_model.SelfInfo == null)
			return;

		// Levels above MAX_LEVEL are clamped, so DB.BabelBaseMap is always indexed with a level no
		// higher than MAX_LEVEL.
		int current_level = _model.SelfInfo.now_babel_id;
		if (current_level > BabelControl.MAX_LEVEL)
		{
			current_level = BabelControl.MAX_LEVEL;
		}
		entity.BabelBase current_base = DB.BabelBaseMap[current_level];
		
		List<SimpleReward> list = new List<SimpleReward>();
		// Each reward entry maps an equip id key to a count value, and both are parsed through
		// their string forms.
		foreach(DictionaryEntry pair2 in current_base.reward)
		{
			SimpleReward reward2 = new SimpleReward();
			reward2.equip_id = ConvertUtils.ToInt(pair2.Key.ToString());
			reward2.num = ConvertUtils.ToInt(pair2.Value.ToString());
			list.Add(reward2);
		}
		_list.UpdateItems(list, OnInitItem, 0);

		// The bonus text is hidden unless the player stands exactly one past their best level and
		// that best level is not the last one.
		if (_model.SelfInfo.now_babel_id != _model.SelfInfo.max_babel_id + 1)
		{
			SetActive("normal_rewawrd", false);
			return;
		}

		if (_model.SelfInfo.max_babel_id == BabelControl.MAX_LEVEL)
		{
			SetActive("normal_rewawrd", false);
			return;
		}

		entity.BabelBase ext_reward_base = null;
		// Picks the first boss level at or after the current one, in the order of
		// DB.BabelBaseList.
		foreach(entity.BabelBase b in DB.BabelBaseList)
		{
			if (b.id >= current_base.id && b.is_boss == 1)
			{
				ext_reward_base = b;
				break;
			}
		}
		
		if (ext_reward_base == null)
		{
			Log.LogError("babel boss level not found");
			SetActive("normal_rewawrd", false);
			return;
		}
		
		string time_str = null;
		int rt = (int)_model.SelfInfo.now_level_arrive_time;
		// The bonus window closes multi_reward_min minutes after now_level_arrive_time, counted in
		// seconds of server time.
		int end_time = rt + ext_reward_base.multi_reward_min * 60;
		int now = TimeUtils.GetServerTimeSec();
		if (now > end_time)
		{
			SetActive("normal_rewawrd", false);
			return;
		}

		int diff = end_time - now;
		// Remaining time is floored to a single unit. 30 s left would floor to 0 minutes and is
		// raised to 1; 7200 s shows 2 hours; 90000 s shows 1 day.
		if (diff <= 3600)
		{
			int m = diff / 60;
			m = m<=0?1:m;
			time_str = Lang.GetString("BABEL_MINUTES", m);
		}
		else if (diff <= 3600 * 24)
		{
			time_str = Lang.GetString("BABEL_HOURS", diff / 3600);
		}
		else
		{
			time_str = Lang.GetString("BABEL_DAYS", diff/(3600*24));
		}

		SetActive("normal_rewawrd", true);
		SetText("normal_rewawrd", Lang.GetString("BABEL_TIME_PASSED", time_str, ext_reward_base.id, ext_reward_base.multi));
	}

	private void OnInitItem(GameObject item, SimpleReward info)
	{
		equip_ext.SetEquipBoxUI(item, (int)info.equip_id, (int)info.num);
	}

	private class SimpleReward
	{
		public int equip_id;
		public int num;
	}

	private void SetLeafInfo()
	{
		if (_model.SelfInfo == null)
			return;

		int current_level = _model.SelfInfo.now_babel_id;
		if (current_level > BabelControl.MAX_LEVEL)
		{
			current_level = BabelControl.MAX_LEVEL;
		}

		// Levels are grouped in blocks of five, and a multiple of five belongs to the block that
		// ends with it. Level 10 gives index 1, which covers levels 6–10. Level 11 gives index 2,
		// which covers 11–15. Level 0 would give −1 and is clamped to 0, which covers 1–5.
		int box_index = current_level / 5;
		if (current_level % 5 == 0)
		{
			--box_index;
		}
		if (box_index < 0)
		{
			box_index = 0;
		}
		int first_level = box_index * 5 + 1;

		for (int i = 1; i <= 5; ++i)
		{
			GameObject leaf = base.FindChild(string.Format("leaf{0}", i), false, true);
			GameObject effect = mygui_ext.FindChild(leaf, "effect1", false, true);
			Animation anim = effect.GetComponent<Animation>();
			int pos = first_level + i - 1;

			if (pos == current_level)
			{
				_current_leaf_pos = i;
				mygui_ext.SetActive(leaf, "effect2", true, true);
				if (anim != null)
					anim.Play();
			}
			else
			{
				mygui_ext.SetActive(leaf, "effect2", false, true);
				if (anim != null)
					anim.Stop();
			}

			if (i == 5)
			{
				mygui_ext.SetText(leaf, string.Format("<b>{0}</b>", Lang.GetString("LEVEL_RANGE2", pos)));
			}
			else
			{
				mygui_ext.SetText(leaf, Lang.GetString("LEVEL_RANGE2", pos));
			}

			// Leaves for levels already cleared (at or below max_babel_id) hide effect1; later
			// leaves show it.
			if (pos <= _model.SelfInfo.max_babel_id)
			{
				mygui_ext.SetActive(leaf, "effect1", false, true);
			}
			else
			{
				effect.SetActive(true);
			}
		}
	}
	
	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "back":
				_ctrl.ShowTopListPanel();
			break;
			case "leaf5":
				OnClickLeaf(5);
			break;
			case "leaf4":
				OnClickLeaf(4);
			break;
			case "leaf3":
				OnClickLeaf(3);
			break;
			case "leaf2":
				OnClickLeaf(2);
			break;
			case "leaf1":
				OnClickLeaf(1);
			break;
			case "look":
				_ctrl.ShowRewardPreviewPanel();
			break;
			case "BUTTON_CLOSE":
			{
				// Taps are throttled to one per 1000 by CheckFreq. The branches are tried in
				// order: clear a running sweep's cooldown, preview a sweep, reset for free, reset
				// for a price, or show a tip explaining why no reset is possible.
				if (TimeUtils.CheckFreq("player_info_listview.on_change", 1000))
				{
					if(_model.SelfInfo.raid_info != null)
					{
						int cost = PluginMM.equipControl.model.GetEquipPrice("babel_clear_saodang_price", 99999);
						int left = (int)_model.SelfInfo.raid_info.cd_expire - (int)(TimeUtils.GetServerTimeMs() / 1000L);
						// The price is charged per started minute of cooldown. With 90 s left,
						// Ceil(1.5) = 2, so the cost is twice the unit price.
						cost *= (int)Mathf.Ceil(left / 60f);
						Action onClear = () => {
							_model.ClearSaoDangTime();
						};
						CommonMessagePanel.ShowYesNo("", Lang.GetString("BABEL_CLEAR_SAODANG_MESSAGE", TipsUtils.GetConsumeTips(cost, true)), onClear, null, "", HotKeyManager.None);
						break;
					}
				
					if (_model.SelfInfo.now_babel_id != _model.SelfInfo.max_babel_id + 1)
					{
						BabelRaidPreviewPanel.ShowPreview();
						break;
					}

					PackCounters.counter count_table =  PluginMM.counter.GetCounter(30);
					uint count = count_table.now_storeup_count - count_table.count;
					if (count != 0)
					{
						Action onConfirm0 = () => {
							_model.Reset(0);
						};
						CommonMessagePanel.ShowYesNo("", Lang.GetString("BABEL_RESET_MESSAGE"), onConfirm0, null, "", HotKeyManager.None);
						break;
					}

					PackCounters.counter buy_table = PluginMM.counter.GetCounter(32);
					uint buy_count = buy_table.now_storeup_count - buy_table.count;
					if (buy_count != 0)
					{
						int price = PluginMM.equipControl.model.GetEquipPrice("babel_reset_price", 99999);
						// If no resets have been bought yet (count is 0), the first-reset price is
						// used instead.
						if (buy_table.count == 0)
						{
							price = PluginMM.equipControl.model.GetEquipPrice("babel_first_reset_price", 99999);
						}
						Action onConfirm = () => {
							_model.Reset(price);
						};
						CommonMessagePanel.ShowYesNo("", Lang.GetString("BABEL_RESET_COST_MESSAGE", TipsUtils.GetConsumeTips(price, true)), onConfirm, null, "", HotKeyManager.None);
					}
					else
					{
						VipBase vipb = PluginMM.vip.GetVipBase(5);
						// Which tip is shown depends on whether VipBase 5 reports a better VIP
						// level.
						if (vipb.next_better_vip != 0)
						{
							BaseMM.notice.ShowTip(Lang.GetString("BABEL_RESET_VIP_MORE"));
						}
						else
						{
							BaseMM.notice.ShowTip(Lang.GetString("BABEL_RESET_NO_TIMES"));
						}
					}
				}
			}
			break;
			
			case "pk":
				StartPK();
			break;
		}
	}

	private void OnClickLeaf(int pos)
	{
		if (pos != _current_leaf_pos)
			return;
		StartPK();
	}
	
	private void StartPK()
	{
		// Each fight attempt is tried in order: a free attempt from counter 31, then using one
		// owned item, then a bought attempt while counter 55 has uses left. Each option either
		// acts directly or asks for confirmation, and then returns.
		if (!TimeUtils.CheckFreq("pk_click", 1000))
			return;

		if (_model.SelfInfo.raid_info != null)
		{
			BaseMM.notice.ShowTip(Lang.GetString("BABEL_IS_SAODANG"));
			return;
		}

		PackCounters.counter count_table = PluginMM.counter.GetCounter(31);
		uint count = count_table.now_storeup_count - count_table.count;
		if (count != 0)
		{
			_model.StartPk(false);
			return;
		}

		var yuan_ling = PluginMM.packageControl.model.GetItemByEquipid(21010097);
		if (yuan_ling != null)
		{
			var temp_item = yuan_ling;
			Action onConfirm2 = () => {
				PluginMM.packageControl.model.UseEquip(temp_item, 1, 0);
			};
			CommonMessagePanel.ShowYesNo("", Lang.GetString("BABEL_USE_YUAN_LING"), onConfirm2, null, "", HotKeyManager.None);
			return;
		}

		PackCounters.counter count_table2 = PluginMM.counter.GetCounter(55);
		uint count2 = count_table2.now_storeup_count - count_table2.count;
		if (count2 != 0)
		{
			int price = PluginMM.equipControl.model.GetEquipPrice("babel_pk_price", 99999);
			Action onConfirm = () => {
				_model.StartPk(true);
			};
			CommonMessagePanel.ShowYesNo("", Lang.GetString("YUAN_LING_NOT_ENOUGH", TipsUtils.GetConsumeTips(price, true)), onConfirm, null, "", HotKeyManager.None);
			return;
		}

		// With every option used up, the tip depends on whether VipBase 23 reports a better VIP
		// level.
		VipBase vipb = PluginMM.vip.GetVipBase(23);
		if (vipb.next_better_vip != 0)
		{
			BaseMM.notice.ShowTip(Lang.GetString("BABEL_CANT_PK_MIPT"));
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("BABEL_GUANG_MANG_10"));
		}
	}
}
