/*
 * Lists past extra-round rewards with the newest round first. OnInit requests the records and
 * caches the list control. OnShow fills the list from the model's record list. OnHide sets that
 * model list to null. Nothing here subscribes to events, so the list shows whatever records the
 * model holds at the moment it is shown.
 */
using entity;
using JLSGUbWRWlHBPFk832;
using mygui2;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
public class LuckGoddessExRecordPanel : MyPanel2
{
	private List m_rewardList;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		PluginMM.luckGoddess.model.SendExGetRecord();
		m_rewardList = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232626)).GetComponent<List>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		updateview();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private int sortitem(PackLuckGoddessEx.RewardedInfo itema, PackLuckGoddessEx.RewardedInfo itemb)
	{
		// Sorts by round id, highest first: for rounds 3 and 5, 5 - 3 = 2, so round 5 comes first.
		return itemb.bout_id - itema.bout_id;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		LuckgoddessModel model = PluginMM.luckGoddess.model;
		// Rows are cleared before the null check, so a missing record list leaves the list empty.
		m_rewardList.RemoveAllItems(false);
		if (model.exrecordList == null)
		{
			return;
		}
		// Sorts the model's own list in place.
		model.exrecordList.Sort(sortitem);
		m_rewardList.UpdateItems<PackLuckGoddessEx.RewardedInfo>(model.exrecordList, udpateitem, 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void udpateitem(GameObject item, PackLuckGoddessEx.RewardedInfo info)
	{
		mygui_ext.SetText(mygui_ext.FindChild(item, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554)), info.bout_id.ToString());
		List component = mygui_ext.FindChild(item, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60166)).GetComponent<List>();
		// Each row gets one equip box, holding the exclusive equip from that round's config.
		LuckGoddessConf luckGoddessConf = PluginMM.luckGoddess.model.GetExRoundConfg(info.bout_id);
		GameObject gameObject2 = component.AddItem();
		equip_ext.SetEquipBoxUI(gameObject2, luckGoddessConf.zhuanshu_equip_id, luckGoddessConf.zhuanshu_equip_num, 0, 2, true, false, true, -1);
		mygui_ext.SetText(mygui_ext.FindChild(item, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206)), info.rewarded_nick);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		// After this, showing the panel again gives an empty list until the model is filled again;
		// the request is sent in OnInit, not OnShow.
		PluginMM.luckGoddess.model.exrecordList = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
	}
}
