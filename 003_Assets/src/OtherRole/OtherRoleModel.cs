/*
 * Part of OtherRoleModel that asks the server for another character's equipment and pet and stores
 * what comes back, along with that character's rune bars. Each request is tagged with the viewed
 * character's gcid. The reply handlers come in pairs, a B2C and an M2C message, and each pair
 * treats its data the same way: read view_gcid and the payload, return early if the payload is
 * null, hand it to UpdateChEquips or UpdateOtherCpet, then invoke gba or gbb if one is set. Rune
 * bars are rebuilt per gcid in _gcid2rune_item_bars_dic.
 */
using global::System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using PackGoddess;
using UnityEngine;

public partial class OtherRoleModel : Model
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateRuneItemBars(ulong gcid, List<PackRune.RuneItemBar> rune_itembars)
	{
		// A null or empty list leaves whatever bars were stored earlier for this gcid unchanged.
		if (rune_itembars == null || rune_itembars.Count == 0)
		{
			return;
		}
		// A fresh set of bars replaces the previous entry for this gcid, so items from an earlier
		// update are never merged in.
		Dictionary<int, Dictionary<int, RuneItem>> dictionary = new Dictionary<int, Dictionary<int, RuneItem>>();
		RuneModel.InitRuneItemBars(dictionary);
		// The dictionary is stored before it is filled, which is fine because the filling below
		// mutates the same stored instance.
		_gcid2rune_item_bars_dic[gcid] = dictionary;
		foreach (PackRune.RuneItemBar rune_itembar in rune_itembars)
		{
			// This indexes the bar directly, so it relies on InitRuneItemBars having already
			// created every bar_id that the server sends.
			Dictionary<int, RuneItem> dictionary2 = dictionary[rune_itembar.bar_id];
			foreach (PackRune.RuneItem item in rune_itembar.items)
			{
				RuneItem runeItem = new RuneItem();
				ConvertUtils.CopyProbufFields(item, runeItem);
				// Items are keyed by equip_sort_id, so a repeated sort id within one bar
				// overwrites the earlier item and the last one wins.
				dictionary2[item.equip_sort_id] = runeItem;
			}
		}
	}

	/// <summary>
	/// 接收服务器发过来的 他人装备信息
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetOtherChEquipsB2c(object obj)
	{
		PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHEQUIP b2C_CHARACTERS_VIEW_OTHER_CHEQUIP = obj as PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHEQUIP;
		ulong view_gcid = b2C_CHARACTERS_VIEW_OTHER_CHEQUIP.view_gcid;
		List<PackChEquip.ChEquipSimple> ch_equips = b2C_CHARACTERS_VIEW_OTHER_CHEQUIP.ch_equips;
		// A null list skips both the store and the gba callback, so listeners hear nothing for
		// this reply.
		if (ch_equips == null)
		{
			return;
		}
		UpdateChEquips(view_gcid, ch_equips, false);
		if (gba != null)
		{
			gba();
		}
	}

	/// <summary>
	/// 接收服务器发过来的 他人装备信息
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetOtherChEquipsM2c(object obj)
	{
		// The M2C variant follows the same path as the B2C handler above, so the stored equipment
		// is the same whichever message carries it.
		PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP m2C_CHARACTERS_VIEW_OTHER_CHEQUIP = obj as PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP;
		ulong view_gcid = m2C_CHARACTERS_VIEW_OTHER_CHEQUIP.view_gcid;
		List<PackChEquip.ChEquipSimple> ch_equips = m2C_CHARACTERS_VIEW_OTHER_CHEQUIP.ch_equips;
		if (ch_equips == null)
		{
			return;
		}
		UpdateChEquips(view_gcid, ch_equips, false);
		if (gba != null)
		{
			gba();
		}
	}

	/// <summary>
	/// 获取他人装备信息
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SendGetOtherChEquips(ulong gcid, int ch_equip_id)
	{
		PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER_CHEQUIP c2B_CHARACTERS_VIEW_OTHER_CHEQUIP = new PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER_CHEQUIP();
		// The request field is a list, but exactly one equipment id is sent per call.
		c2B_CHARACTERS_VIEW_OTHER_CHEQUIP.ch_equip_ids = new List<int>();
		c2B_CHARACTERS_VIEW_OTHER_CHEQUIP.ch_equip_ids.Add(ch_equip_id);
		c2B_CHARACTERS_VIEW_OTHER_CHEQUIP.view_gcid = gcid;
		// The request returns immediately, and the data only reaches callers after a reply is
		// stored and gba runs.
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARACTERS_VIEW_OTHER_CHEQUIP, c2B_CHARACTERS_VIEW_OTHER_CHEQUIP);
	}

	/// <summary>
	/// 接收服务器发过来的 他人宠物信息
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetOtherChPetB2c(object obj)
	{
		PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHPET b2C_CHARACTERS_VIEW_OTHER_CHPET = obj as PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHPET;
		ulong view_gcid = b2C_CHARACTERS_VIEW_OTHER_CHPET.view_gcid;
		PackChPet.ChPet chPet = b2C_CHARACTERS_VIEW_OTHER_CHPET.ch_pet;
		// A missing pet skips both the update and the gbb callback.
		bool flag = chPet == null;
		if (flag)
		{
			return;
		}
		UpdateOtherCpet(view_gcid, chPet);
		if (gbb != null)
		{
			gbb();
		}
	}

	/// <summary>
	/// 接收服务器发过来的 他人宠物信息
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetOtherChPetM2c(object obj)
	{
		PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHPET m2C_CHARACTERS_VIEW_OTHER_CHPET = obj as PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHPET;
		ulong view_gcid = m2C_CHARACTERS_VIEW_OTHER_CHPET.view_gcid;
		PackChPet.ChPet ch_pet = m2C_CHARACTERS_VIEW_OTHER_CHPET.ch_pet;
		if (ch_pet == null)
		{
			return;
		}
		UpdateOtherCpet(view_gcid, ch_pet);
		if (gbb != null)
		{
			gbb();
		}
	}

	/// <summary>
	/// 获取他人宠物信息
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetOtherChPet(ulong gcid, int cpid)
	{
		PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER_CHPET c2B_CHARACTERS_VIEW_OTHER_CHPET = new PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER_CHPET();
		// cpid picks which pet of the viewed character is requested.
		c2B_CHARACTERS_VIEW_OTHER_CHPET.cpid = cpid;
		c2B_CHARACTERS_VIEW_OTHER_CHPET.view_gcid = gcid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARACTERS_VIEW_OTHER_CHPET, c2B_CHARACTERS_VIEW_OTHER_CHPET);
	}

	/// <summary>
	/// 创建角色
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateRoleAppear(RoleAppearData rp, ulong gcid)
	{
	}
}
