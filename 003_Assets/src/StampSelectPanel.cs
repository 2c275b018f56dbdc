/*
 * Lists the stamps the current dragon owns that fit one skill's slot and equips the one the player
 * picks. ShowEquipPanel stores the skill parameters and shows the panel, and OnShow then builds
 * the list from the dragon stamp model. OnInitSlot fills each row and attaches the stamp's
 * level-up record to the row's button. OnClick reads that record back, equips it to the stored
 * skill and slot, and hides the panel.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class StampSelectPanel : MyPanel2
{
	private List _item_list;

	private bool _show_detail;

	private DragonEquipPanel.StampParam _param;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_item_list = FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ShowEquipPanel(DragonEquipPanel.StampParam param)
	{
		StampSelectPanel stampSelectPanel = new StampSelectPanel();
		// The parameters must be set before Show, because OnShow runs UpdateList, which reads
		// _param.skill_id.
		stampSelectPanel._param = param;
		stampSelectPanel.Show();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		UpdateList();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateList()
	{
		// With no dragon info loaded, the item list is not updated at all.
		if (PluginMM.dragon_stamp.model.DragonInfo == null)
		{
			return;
		}
		// The skill's slot position is one-based while the stamp's dragon_type is zero-based, so a
		// skill in slot 3 matches stamps of type 2.
		int dragonType = DB.SkillBaseMap[_param.skill_id].slot_pos - 1;
		List<DragonStampLvup> list = new List<DragonStampLvup>();
		if (PluginMM.dragon_stamp.model.DragonInfo.stamp_ids.Count > 0)
		{
			foreach (int stamp_id in PluginMM.dragon_stamp.model.DragonInfo.stamp_ids)
			{
				DragonStampLvup dragonStampLvup = DB.DragonStampLvupMap[stamp_id];
				bool matchesType = DB.DragonStampMap[dragonStampLvup.stamp_id].dragon_type == dragonType;
				// A stamp is kept only if its type matches and its rank is 3 or lower.
				if (matchesType && DB.DragonStampMap[dragonStampLvup.stamp_id].stamp_rank < 4)
				{
					list.Add(dragonStampLvup);
				}
			}
		}
		// Sorts by level-up id, highest first, so ids 5, 12 and 9 are shown as 12, 9, 5.
		list.Sort((DragonStampLvup left, DragonStampLvup right) => right.id - left.id);
		_item_list.UpdateItems(list, OnInitSlot);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitSlot(GameObject item, DragonStampLvup en)
	{
		int stampLvupId = en.id;
		DragonStampLvup stampLvup = DB.DragonStampLvupMap[stampLvupId];
		DragonStamp dragonStamp = DB.DragonStampMap[en.stamp_id];
		BufferBase effectBuffer = DragonStampLogic.GetEffectBuffer(stampLvup);
		mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(172090), effectBuffer.tips.Replace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(272872), effectBuffer.intro));
		mygui_ext.SetSprite(mygui_ext.FindChild<Image>(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289774), dragonStamp.pic_id.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289820))));
		mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289272), dragonStamp.title, stampLvup.level));
		GameObject gameObject = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290942));
		// The record stored on the button is what OnClick reads back through GetData.
		mygui_ext.SetData(gameObject, stampLvup);
		// Equipped state is looked up by level-up id, so only that exact level counts as equipped.
		bool equipped = PluginMM.dragon_stamp.model.EquipedStamp.Contains(stampLvupId);
		bool notEquipped = !equipped;
		// An equipped stamp's button is grayed out and made non-interactive below, so it cannot be
		// equipped twice.
		ugui_ext.SetGrayAll(gameObject, equipped, true);
		if (notEquipped)
		{
			mygui_ext.SetText(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(291800)));
			gameObject.GetComponent<Button>().interactable = true;
		}
		else
		{
			mygui_ext.SetText(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(291778)));
			gameObject.GetComponent<Button>().interactable = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Clicks from controls other than the row buttons are ignored.
		if (!id.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290942)))
		{
			return;
		}
		DragonStampLvup dragonStampLvup = mygui_ext.GetData(_cur_sender) as DragonStampLvup;
		if (dragonStampLvup == null)
		{
			return;
		}
		PluginMM.dragon_stamp.model.EquipStamp(dragonStampLvup.id, _param.skill_id, _param.skill_slot);
		Hide();
	}
}
