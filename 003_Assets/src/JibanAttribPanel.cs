/*
 * Adds up the current-level bonuses of every entry in the tujian model's jibanDic into four
 * category totals (add_attr, fight_effect, heti_wai_effect, heti_nei_effect) each time the panel
 * is shown. Each total is written as text into a child of Pannel5. A category's section is hidden
 * when no entry contributed to it. Entries whose curinfo is null add nothing.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using mygui2;
using UnityEngine;

public class JibanAttribPanel : MyPanel2
{
	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		updateview();
	}

	/// <summary>
	/// Rebuilds all totals from scratch on every call, so a repeat show reflects the model's
	/// current state without double counting.
	/// </summary>
	private void updateview()
	{
		// One accumulator per category, in the order add_attr, fight_effect, heti_wai_effect,
		// heti_nei_effect.
		entity.Effects effects = new entity.Effects();
		entity.Effects effects2 = new entity.Effects();
		entity.Effects effects3 = new entity.Effects();
		entity.Effects effects4 = new entity.Effects();
		TujianModel tujian = PluginMM.tujian.model;
		FindChild("Pannel5", false).SetActive(value: true);
		// These stay true until some entry has a non-empty list for that category, which decides
		// whether the section is shown.
		bool noAttr = true;
		bool noFight = true;
		bool noWai = true;
		bool noNei = true;
		foreach (KeyValuePair<int, JibanInfo> item in tujian.jibanDic)
		{
			entity.TuJianJiBanUpgrade curinfo = item.Value.curinfo;
			if (curinfo == null)
			{
				continue;
			}
			if (curinfo.add_attr.Count > 0)
			{
				// Converts the entry's list into a fresh Effects and folds it into the running
				// total by ref, so the total is summed in place.
				entity.Effects effects5 = new entity.Effects();
				ConvertUtils.SetProperty(effects5, curinfo.add_attr);
				EntityUtils.EntityObjSum(ref effects, effects5);
				noAttr = false;
			}
			if (curinfo.fight_effect.Count > 0)
			{
				entity.Effects effects6 = new entity.Effects();
				ConvertUtils.SetProperty(effects6, curinfo.fight_effect);
				EntityUtils.EntityObjSum(ref effects2, effects6);
				noFight = false;
			}
			if (curinfo.heti_wai_effect.Count > 0)
			{
				entity.Effects effects7 = new entity.Effects();
				ConvertUtils.SetProperty(effects7, curinfo.heti_wai_effect);
				EntityUtils.EntityObjSum(ref effects3, effects7);
				noWai = false;
			}
			if (curinfo.heti_nei_effect.Count > 0)
			{
				entity.Effects effects8 = new entity.Effects();
				ConvertUtils.SetProperty(effects8, curinfo.heti_nei_effect);
				EntityUtils.EntityObjSum(ref effects4, effects8);
				noNei = false;
			}
		}
		// Category-to-widget mapping: add_attr uses Pannel7/t2, fight uses Pannel3/t3, wai uses
		// Pannel2/t1_2, nei uses Pannel1/t1_1.
		if (!noAttr)
		{
			FindChild("Pannel5/Pannel7", false).SetActive(value: true);
			mygui_ext.SetText(FindChild("Pannel5/t2", false), qishiUtils.GetEffectString(effects));
		}
		else
		{
			FindChild("Pannel5/Pannel7", false).SetActive(value: false);
		}
		if (!noFight)
		{
			FindChild("Pannel5/Pannel3", false).SetActive(value: true);
			mygui_ext.SetText(FindChild("Pannel5/t3", false), qishiUtils.GetEffectString(effects2));
		}
		else
		{
			FindChild("Pannel5/Pannel3", false).SetActive(value: false);
		}
		if (!noWai)
		{
			FindChild("Pannel5/Pannel2", false).SetActive(value: true);
			mygui_ext.SetText(FindChild("Pannel5/t1_2", false), qishiUtils.GetEffectString(effects3));
		}
		else
		{
			FindChild("Pannel5/Pannel2", false).SetActive(value: false);
		}
		if (!noNei)
		{
			FindChild("Pannel5/Pannel1", false).SetActive(value: true);
			mygui_ext.SetText(FindChild("Pannel5/t1_1", false), qishiUtils.GetEffectString(effects4));
		}
		else
		{
			FindChild("Pannel5/Pannel1", false).SetActive(value: false);
		}
	}

	protected override void OnClick(string id)
	{
	}
}
