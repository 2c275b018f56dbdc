/*
 * When shown, the panel writes a price line and lists up to two item boxes with the totals from
 * splitting the goddess in target_godinfo. Clicking "godsplit" sends the split request for that
 * goddess and hides the panel, and any other click only hides it. target_godinfo must be set
 * before the panel is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;

public class GoddessSplitPanel:MyPanel2
{
	public ChGoddessInfo target_godinfo;
	
	protected override void OnInit()
	{
	}
	protected override void OnShow()
	{
		GameObject schooee;
		int lvequip;
		int lvchip;
		int eprice = PluginMM.equipControl.model.GetEquipPrice("21010014",99999);
		FindChild("effects",false,true).SetText(Lang.GetString("textforchipprice", eprice)); 
		lvchip = 0;
		// Adds each chip count whose level key is at or below the goddess level; with keys 1, 5
		// and 10 at level 5, only the first two count.
		foreach (DictionaryEntry jj in target_godinfo.baseinfo.jj_chip_nums)
		{
			int key= Convert.ToInt32(jj.Key);
			int v=Convert.ToInt32(jj.Value);
			if (key>target_godinfo.level)
			{
				continue;
			}
			lvchip +=v;
		}
		lvequip =0;
		foreach (DictionaryEntry jj in target_godinfo.baseinfo.jj_equip_nums)
		{
			int key=Convert.ToInt32(jj.Key);
			int v=Convert.ToInt32(jj.Value);
			if (key>target_godinfo.level)
			{
				continue;
			}
			lvequip +=v;
		}
		schooee = FindChild("chipcount",false,true);
		GoddessUtils.SetGodHead(schooee.FindChild("head", false, true), target_godinfo.goddess_id, GoddessPlace.NullPlace, target_godinfo.baseinfo.quality, 0);
		UnityEngine.UI.List targetlist = schooee.FindChild ("targetlist", false, true).GetComponent<UnityEngine.UI.List>();
		// Clears the previous showing's boxes so they do not stack up.
		targetlist.RemoveAllItems(false);
		GameObject item;
		if (lvchip>0)
		{
			item = targetlist.AddItem();
			equip_ext.SetEquipBoxUI(item, target_godinfo.baseinfo.jj_chip_equip_id, lvchip, 0, 2, true, false, true, -1);
		}
		// A box is added only for a positive total.
		if (lvequip<=0)
		{
			return;
		}
		item = targetlist.AddItem();
		equip_ext.SetEquipBoxUI(item, 21010014, lvequip, 0, 2, true, false, true, -1);
	}
	
	
	
	protected override void OnClick(string id)
	{
		if (id=="godsplit")
		{
			PluginMM.goddess.model.SendSplitGoddess(target_godinfo.id);
			Hide();
			return;
		}
		else 
		{
			Hide();
		}
	}
}
