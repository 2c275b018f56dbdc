/*
 * Builds a help panel whose reward list is rebuilt from DB.ToplistRewardList each time the panel
 * is shown, keeping only entries with sort_id 105. OnInit caches the list widget, OnShow calls
 * UpdateUI, and updateitem fills each added row with the entry's intro text and one equipment box
 * per reward pair.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

internal class NvshenHelpPanel : mygui2.MyPanel2
{
	private List m_rewardlist;

	protected override void OnInit()
	{
		m_rewardlist = FindChild("Content/HelpText/ReachIntegral/ListIntegralAwards", false, true).GetComponent<List>();
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		// Clearing first stops repeated shows from stacking duplicate rows on the same list.
		m_rewardlist.RemoveAllItems(false);
		for (int i = 0; i < DB.ToplistRewardList.Count; i++)
		{
			entity.ToplistReward toplistReward = DB.ToplistRewardList[i];
			if (toplistReward.sort_id != 105)
			{
				continue;
			}
			GameObject item = m_rewardlist.AddItem();
			updateitem(item, toplistReward);
		}
	}

	private void updateitem(GameObject item, entity.ToplistReward info)
	{
		mygui_ext.SetText(mygui_ext.FindChild(item, "SkillDescription", false, true), info.intro);
		List list = mygui_ext.FindChild(item, "ListIntegralAward_x1", false, true).GetComponent<List>();
		for (int i = 0; i < info.reward_equips_list.Count; i++)
		{
			// Each reward entry is cast to an ArrayList read as [equip id, count]; for example,
			// [3001, 5] gives num 3001 and count 5.
			ArrayList arrayList = (ArrayList)info.reward_equips_list[i];
			int num = Convert.ToInt32(arrayList[0]);
			int count = Convert.ToInt32(arrayList[1]);
			GameObject gameObject = list.AddItem();
			equip_ext.SetEquipBoxUI(gameObject, num, count, 0, 2, true, false, true, -1);
		}
	}

	protected override void OnHide()
	{
	}

	public override bool OnPressBack()
	{
		return true;
	}

	public static NvshenHelpPanel ShowPanel()
	{
		NvshenHelpPanel nvshenHelpPanel = new NvshenHelpPanel();
		nvshenHelpPanel.Show();
		return nvshenHelpPanel;
	}
}
