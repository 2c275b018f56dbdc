/*
 * Shows a tip panel for one piece of equipment's spirit effect, belonging either to the local
 * player or to another role identified by gcid. The static Show fills in the ids, hides any
 * earlier panel of this type and shows a new instance, and OnShow then renders it through
 * UpdateUI. UpdateUI also runs again when the equipment update events fire. Those handlers are
 * subscribed in OnInit and removed in OnTerm. Clicks either send an item share or, after a
 * function-open check, open another panel.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal class SpriteTipsPanel : MyPanel2
{
	public int now_equip_id;

	public int now_ch_equip_id;

	public ulong gcid;

	private SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;

	protected override void OnInit()
	{
		PluginMM.equipControl.model.OnOneChEquipUpdate += OnOneChEquipUpdate;
		PluginMM.other_role.model.OtherRoleChEquipUpdateEvent += OtherRoleChEquipUpdateEvent;
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
	}

	protected override void OnClick(string id)
	{
		if (id == "share_btn")
		{
			PluginMM.packageControl.SendItemShare(now_equip_id, now_ch_equip_id);
		}
		else
		{
			if (id != "Btn_gotoEquip")
			{
				return;
			}
			if (PluginMM.func_open.IsFuncOpenAndTip(132))
			{
				PluginMM.petEquipControl.ShowMainPanel("1071352", "");
			}
		}
	}

	protected override void OnTerm()
	{
		PluginMM.equipControl.model.OnOneChEquipUpdate -= OnOneChEquipUpdate;
		PluginMM.other_role.model.OtherRoleChEquipUpdateEvent -= OtherRoleChEquipUpdateEvent;
		PluginMM.rating.CheckRateEvent(new int[] { 15 });
	}

	/// <summary>
	/// Refreshes only when the updated item's id matches now_ch_equip_id, so updates for other
	/// equipment are ignored.
	/// </summary>
	private void OnOneChEquipUpdate(ChEquip ch_equip)
	{
		if (ch_equip.id == now_ch_equip_id)
		{
			UpdateUI();
		}
	}

	/// <summary>
	/// This event carries no argument, so every update from it triggers a full redraw.
	/// </summary>
	private void OtherRoleChEquipUpdateEvent()
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		// Events can arrive while the panel is hidden, so rendering is skipped then and OnShow
		// redraws later.
		if (!base.Visible)
		{
			return;
		}
		ChEquip chEquip = PluginMM.equipControl.model.GetEquipInfo(now_ch_equip_id, now_equip_id, gcid);
		EquipBase equipBase = EquipBaseMap[chEquip.equip_id];
		equip_ext.SetEquipTitle(base.FindChild("title_up", false, true), equipBase);
		mygui_ext.SetText(base.FindChild("Notes", false, true), equipBase.intro);
		equip_ext.SetEquipBoxUI(base.FindChild("Box", false, true), equipBase.id, 0L, 0, 2, true, false, true);
		SpiritEffect spirit = chEquip.spirit;
		string input = "";
		// With no spirit data, a generic hint is built from the effect type of the base record. A
		// spirit_main_num of 0 or 1 uses the singular key, while 2 or more uses the plural key
		// plus a next-level line.
		if (spirit == null)
		{
			string effectName = Lang.GetString("equip.rise_money_for_more" + EntityUtils.GetEffectTypeByEffectId(equipBase.spirit_effect_id));
			if (equipBase.spirit_main_num <= 1)
			{
				input = Lang.GetString("equip.spirit_effect_tip", new object[] { effectName });
			}
			else
			{
				input = Lang.GetString("equip.spirit_effect_tips", new object[] { effectName });
				input = input + "\n" + Lang.GetString("es.next_level");
			}
		}
		else
		{
			spirit.m.max_attack = 0;
			List<string> list = EquipUtils.FormatEffectStr<EquipAttrEffect>(spirit.m, "\n", true, false, true);
			input = string.Join("\n", list.ToArray()).Replace("！", "：");
			input = HtmlUtils.SetColor(input, TextStyleId.orange);
			if (spirit.c != null)
			{
				spirit.c.max_attack = 0;
				list = EquipUtils.FormatEffectStr<EquipAttrEffect>(spirit.c, "\n", true, false, true);
				input = input + "\n" + string.Join("\n", list.ToArray()).Replace("！", "：");
			}
		}
		mygui_ext.SetText(base.FindChild("Text_consume", false, true), input);
		// Sharing is offered only for the player's own role with a positive id, the same id that
		// SendItemShare sends.
		base.FindChild("share_btn", false, true).SetActive(ObjUtils.IsSelfRole(gcid) && now_ch_equip_id > 0);
		GameObject gameObject = base.FindChild("Btn_gotoEquip", false, false);
		// The button may be missing from this layout, so the lookup can return null.
		if (gameObject == null)
		{
			return;
		}
		gameObject.SetActive(chEquip.id > 0 && spirit != null && ObjUtils.IsSelfRole(gcid));
	}

	public static void Show(int ch_equip_id, int equip_id, ulong gcid = 0uL)
	{
		// For another role with a positive equipment id, its equipment data is requested before
		// the panel is built.
		if (!ObjUtils.IsSelfRole(gcid) && ch_equip_id > 0)
		{
			PluginMM.other_role.model.GetOtherChEquip(gcid, ch_equip_id, equip_id, true);
		}
		UIManager.HidePanel(typeof(SpriteTipsPanel).Name);
		SpriteTipsPanel spriteTipsPanel = new SpriteTipsPanel();
		spriteTipsPanel.now_equip_id = equip_id;
		spriteTipsPanel.now_ch_equip_id = ch_equip_id;
		spriteTipsPanel.gcid = gcid;
		spriteTipsPanel.Show();
	}
}
