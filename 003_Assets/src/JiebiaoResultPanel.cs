/*
 * Shows the result of a finished task from the model's ResultData. One card is built per monster
 * status, and summary text is chosen by task type. Then either the reward items are listed or a
 * tip explains why there are none. Each card starts a named coroutine that either turns its back
 * over or pops up its deadimage. OnInit must run before OnShow, which reads the cached model and
 * both lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackJb;
using PackReward;

public class JiebiaoResultPanel : MyPanel2
{
	private JiebiaoModel _model;

	private List _nvshen_list;

	private List _reward_list;

	/// <summary>
	/// Reset to 0 on every show and raised by EachRotateTime per card, so the third card is given
	/// 3000.
	/// </summary>
	private int _wait_time;

	/// <summary>
	/// Treated as milliseconds: _RotateCard divides it by 1000, giving a one-second turn.
	/// </summary>
	private int EachRotateTime = 1000;

	//
	// Methods
	//
	protected override void OnInit ()
	{
		this._model = PluginMM.jiebiao.model;
		this._nvshen_list = FindChild<List> ("hero_list", false, true);
		this._reward_list = FindChild<List> ("reward_list", false, true);
	}

	/// <summary>
	/// Builds a type 2 result with five dead monsters and no rewards. OnShow then reports 5
	/// defeated and falls through to the store counter check.
	/// </summary>
	public static void Test ()
	{
		PluginMM.jiebiao.model.ResultData = new PKM2C_JB_TASK_FINISH ();
		var resultData = PluginMM.jiebiao.model.ResultData;
		resultData.task_type = 2;
		resultData.monsters = new List<monster_status> ();
		for (var i = 1; i <= 5; i++) {
			var monster = new monster_status ();
			monster.isdead = true;
			monster.monster_baseid = 9710601;
			resultData.monsters.Add (monster);
		}
		resultData.reward = new List<RewardEquipItem> ();
		var jiebiaoResultPanel = new JiebiaoResultPanel ();
		jiebiaoResultPanel.Show ();
	}

	protected override void OnShow ()
	{
		// Without a result only a tip is shown, and the lists keep whatever they held before.
		if (this._model.ResultData == null) {
			BaseMM.notice.ShowTip ("jiebiao_result_null", false, false);
			return;
		}
		int aliveCount = 0;
		foreach (monster_status monster_status in this._model.ResultData.monsters) {
			if (!monster_status.isdead) {
				aliveCount++;
			}
		}
		// Must be reset before UpdateItems, because OnInitNvshenItem adds to it once for each
		// card.
		this._wait_time = 0;
		this._nvshen_list.UpdateItems<monster_status> (this._model.ResultData.monsters, new Action<GameObject, monster_status> (this.OnInitNvshenItem), 0);
		if (this._model.ResultData.task_type == 2u) {
			// Type 2 reports the dead count as 5 minus the living, for example 2 alive gives 3.
			this.SetText ("task_tip", Lang.GetString ("jiebiao_task_over", 5 - aliveCount));
			this.SetText ("reward_over", Lang.GetString ("jiebiao_task_end"));
		} else if (this._model.ResultData.task_type == 1u) {
			this.SetText ("task_tip", Lang.GetString ("jiebiao_task_killed", aliveCount));
			this.SetText ("reward_over", Lang.GetString ("jiebiao_task_complete"));
		}
		bool flag = this._model.ResultData.reward != null && this._model.ResultData.reward.Count != 0;
		if (flag) {
			this.SetActive ("reward_tip1", true);
			this.SetActive ("reward_list", true);
			this.SetActive ("reward_tip", false);
			this._reward_list.UpdateItems<RewardEquipItem> (this._model.ResultData.reward, new Action<GameObject, RewardEquipItem> (this.OnInitRewardItem), 0);
		} else {
			this.SetActive ("reward_tip1", false);
			this.SetActive ("reward_list", false);
			this.SetActive ("reward_tip", true);
			// All five alive in a type 2 task is a failure, so the store counter is not checked.
			if (aliveCount == 5 && this._model.ResultData.task_type == 2u) {
				this.SetText ("reward_tip", Lang.GetString ("jiebiao_task_fail"));
				return;
			}
			PackCounters.counter storeCounter = PluginMM.counter.GetCounter (42);
			// Only type 2 can report a full store, when counter 42's count has reached
			// now_storeup_count; other types always show the no-reward text.
			flag = this._model.ResultData.task_type != 2u || storeCounter.count < storeCounter.now_storeup_count;
			if (flag) {
				this.SetText ("reward_tip", Lang.GetString ("jiebiao_no_reward"));
			} else {
				this.SetText ("reward_tip", Lang.GetString ("jiebiao_storeup_full"));
			}
		}
	}

	private void OnInitRewardItem (GameObject item, RewardEquipItem reward)
	{
		equip_ext.SetEquipBoxUI (item, (int)reward.equip_id, (int)reward.num, 0, 2, true, false, true, -1);
	}

	private void OnInitNvshenItem (GameObject item, monster_status monster)
	{
		GameObject gameObject = item.FindChild("back", false, true);
		gameObject.transform.rotation = Quaternion.identity;
		// Type 2 turns the cards of living monsters and flags dead ones; other types do the
		// reverse, with a different sprite.
		uint task_type = _model.ResultData.task_type;
		this._wait_time += this.EachRotateTime;
		GameObject gameObject4 = item.FindChild("deadimage", false, true);
		gameObject4.SetActive(false);
		GameObject gameObject2 = item.FindChild("card_cover", false, true);
		gameObject2.SetRawImage(string.Format("res/card/big/{0}.unity3dx", DB.MonsterBaseMap[(int)monster.monster_baseid].pic_id));
		if (task_type != 2u)
		{
			item.SetText("pic", Lang.GetString("jiebiao_monster"));
			if (monster.isdead)
			{
				// Keyed by the item's name so each card runs its own task.
				this.StartTask("ShowCard_" + item.name, this._RotateCard(item, this._wait_time));
			}
			else
			{
				gameObject4.SetSprite("battlemode_card_0");
				this.StartTask("ShowCard_" + item.name, this._ShowFlag(item, this._wait_time));
			}
		}
		else
		{
			item.SetText("pic", Lang.GetString("jiebiao_monsterover"));
			if (!monster.isdead)
			{
				this.StartTask("ShowCard_" + item.name, this._RotateCard(item, this._wait_time));
			}
			else
			{
				gameObject4.SetSprite("battlemode_card");
				this.StartTask("ShowCard_" + item.name, this._ShowFlag(item, this._wait_time));
			}
		}
	}

	private IEnumerator _ShowFlag (GameObject item, int wait_time)
	{
		// Waits before revealing the hidden deadimage and scaling it with PlayScale.
		yield return 500;
		GameObject flag = item.FindChild ("deadimage", false, true);
		flag.SetActive (true);
		yield return Task.Call (flag.transform.PlayScale (2f, 0.2f));
	}

	private IEnumerator _RotateCard (GameObject item, int wait_time)
	{
		yield return 1000;
		GameObject back = item.FindChild ("back", false, true);
		// Turns the back 180 degrees on Y over EachRotateTime/1000 seconds with a circular ease.
		yield return Task.Call (back.transform.RotateY (180f, (float)this.EachRotateTime / 1000f, false, new easing.EaseFunc (easing.Circ.easeInOut)));
	}

    protected override void OnClick(string id)
    {
        // Any other clicked id is ignored.
        var flag = id == "close-btn";
        if (flag)
        {
            this.Hide();
        }
    }

}
