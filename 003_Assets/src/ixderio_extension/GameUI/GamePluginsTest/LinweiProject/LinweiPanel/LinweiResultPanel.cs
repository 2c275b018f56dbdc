/*
 * Displays the result of a finished task, read from the FinishData of the shared linwei_task
 * model. OnInit caches the model and the list widget. OnShow requires FinishData to be set and
 * successful, then fills in the time or progress text, the player's head image, the player's own
 * reward row, and a ranked list of at most ten entries. UpdatePingjia builds the rating badges for
 * both the player's own row and each list row. Test fills FinishData with two sample entries and
 * shows the panel, so it is a way to open the panel without a real finish message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PackLinwei;
using entity;
using mygui2;

/// <summary>
/// 玲蔚野外奇旅界面
/// </summary>
public class LinweiResultPanel : MyPanel2
{

	LinWeiTaskModel _model;
	List _item_list;

	protected override void OnInit ()
	{
		_model = PluginMM.linwei_task.model;
		_item_list = FindChild<List> (H.AD (6200));
	}

	public static void Test ()
	{
		var resultModel = PluginMM.linwei_task.model;
		resultModel.FinishData = new PKM2C_LINWEI_TASK_FINISH ();
		resultModel.FinishData.is_success = true;
		// Task type 3 takes the time branch in OnShow, so a finish_param of 100 is shown as 1
		// minute and 40 seconds.
		resultModel.FinishData.task_type = 3;
		resultModel.FinishData.ranks = new List<linwei_reward> ();
		resultModel.FinishData.finish_param = 100;

		linwei_reward reward1 = new linwei_reward ();
		reward1.gcid = 1;
		reward1.nick = H.AD (6231);
		reward1.reward_type = 3;
		reward1.harm = 0;
		reward1.is_killer = false;
		reward1.is_first = false;
		reward1.is_team = false;
		reward1.baoxiang_num = 0;
		resultModel.FinishData.ranks.Add (reward1);

		reward1 = new linwei_reward ();
		reward1.gcid = 2;
		reward1.nick = H.AD (6256);
		reward1.reward_type = 1;
		reward1.harm = 0;
		reward1.is_killer = false;
		reward1.is_first = false;
		reward1.is_team = false;
		reward1.baoxiang_num = 0;
		resultModel.FinishData.ranks.Add (reward1);

		var panel = new LinweiResultPanel ();
		panel.Show ();
	}

	protected override void OnShow ()
	{
		Assert.AssertTrue (_model.FinishData != null, null);
		Assert.AssertTrue (_model.FinishData.is_success, null);
		// Task type 2 shows finish_param as it is; every other type treats it as a count of
		// seconds.
		if (_model.FinishData.task_type == 2) {
			//动态任务
			SetText (6429.ToLang (), 6414.ToLang (_model.FinishData.finish_param));
		} else {
			//通关时间解析
			int costTime = (int)_model.FinishData.finish_param;
			// The seconds are split into minutes and leftover seconds; for example, 125 gives 2
			// and 5.
			SetText (6429.ToLang (), 6444.ToLang (costTime / 60, costTime % 60));
		}

		var role = PluginMM.role.model.role;
		FindChild (6511.ToLang ()).SetRawImage (PluginMM.role.model.GetHeadPath (role.head_id, role.prof, role.gender));

		var list = _model.FinishData.ranks;
		//选出自己
		linwei_reward selfInfo = null;
		// Picks the first entry whose gcid matches the current role. If none matches, an error is
		// logged and the own-reward area is left as it was.
		foreach (var item in list) {
			if (item.gcid == PluginMM.role.model.role.gcid) {
				selfInfo = item;
				break;
			}
		}
		if (selfInfo != null) {
			UpdateSelfInfo (selfInfo, _model.FinishData.exp, _model.FinishData.honour);
		} else {
			Log.LogError (6300.ToLang ());
		}
		// Sorts the model's own list in place, after the search for the player's own entry.
		list.Sort (_SortRankObj);
		List<linwei_reward> temp = new List<linwei_reward> ();
		// Because count starts at 1, entries are added while count is at most 10, which gives no
		// more than ten rows.
		int count = 1;
		foreach (var item in list) {
			if (count > 10)
				break;
			temp.Add (item);
			count++;
		}
		_item_list.UpdateItems (temp, OnInitItem);
	}

	/// <summary>
	/// Orders entries by reward_type ascending, then by harm descending. For example, type 1 comes
	/// before type 3, and within the same type a harm of 500 comes before 200.
	/// </summary>
	private static int _SortRankObj (object a, object b)
	{
		linwei_reward infoA = a as linwei_reward;
		linwei_reward infoB = b as linwei_reward;
		if (infoA.reward_type < infoB.reward_type)
			return -1;
		if (infoA.reward_type > infoB.reward_type)
			return 1;
		if (infoA.harm > infoB.harm)
			return -1;
		if (infoA.harm < infoB.harm)
			return 1;
		return 0;
	}

	private void OnInitItem (GameObject item, linwei_reward info)
	{
		GameObject info_item = item.FindChild (6572.ToLang ());
		info_item.SetText ("char_name", info.nick);
		UpdatePingjia (info_item.FindChild ("pingjia_bg"), info);
		info_item.SetText ("baoxiang_num", string.Format (64.ToLang (), info.baoxiang_num));
		info_item.SetText ("damage_num", info.harm.ToString ());
	}

	void UpdateSelfInfo (linwei_reward info, uint? exp, uint? honor)
	{
		var node = FindChild (6604.ToLang ());
		UpdatePingjia (node.FindChild ("pingjia"), info);
		// The experience box requires a value. It is cast to int to set the box count.
		Assert.AssertTrue (exp.HasValue, null);
		equip_ext.SetEquipBoxUI (node.FindChild ("exp_item"), 21011601, (int)(exp.Value), 0, 2, true, false, true);
		//宝箱
		var baoxiang_node = node.FindChild (6645.ToLang ());
		// The chest box is hidden when the player gets no chests.
		if (info.baoxiang_num != 0) {
			baoxiang_node.SetActive (true);
			equip_ext.SetEquipBoxUI (baoxiang_node, 21010020, (int)(info.baoxiang_num), 0, 2, true, false, true);
		} else {
			baoxiang_node.SetActive (false);
		}
		//荣誉
		var honour_node = node.FindChild (6685.ToLang ());
		// The honour box is shown only when a value is present and is not zero.
		if (honor != null && honor.Value != 0) {
			honour_node.SetActive (true);
			equip_ext.SetEquipBoxUI (honour_node, 21010038, (int)(honor.Value), 0, 2, true, false, true);
		} else {
			honour_node.SetActive (false);
		}
	}

	void UpdatePingjia (GameObject go, linwei_reward info)
	{
		string type = null;
		// Reward types 1 and 2 each select their own text; type 3 and any unknown value share the
		// default.
		switch (info.reward_type) {
		case 2:
			type = 6748.ToLang ();
			break;
		case 1:
			type = 6765.ToLang ();
			break;
		case 3:
		default:
			type = 6708.ToLang ();
			break;
		}
		go.FindChild (6788.ToLang ()).SetActive (info.is_team); //组队标识
		go.FindChild (6801.ToLang ()).SetActive (info.is_killer);
		go.FindChild (6826.ToLang ()).SetActive (info.is_first);
		// The chosen text is formatted into the sprite name for the rating image.
		go.FindChild (6837.ToLang ()).SetSprite (string.Format (6856.ToLang (), type));
	}

	protected override void OnClick (string id)
	{
		// One button id hides the panel and another opens the help panel. Any other id is ignored.
		if (id == 6875.ToLang ()) {
			Hide ();
			return;
		}
		if (id == 6899.ToLang ()) {
			LinweiHelpPanel.ShowHelp ();
			return;
		}
	}
}
