/*
 * Shows a list with one item per ChYalong in the model's yalongs, rebuilt each time the panel is
 * shown. OnInitItem fills each item from its DB.YalongBaseMap entry and attaches the ChYalong to
 * the "select" child only when GetFushen finds no record for it. A "select" click reads that
 * ChYalong back, passes its id with fushen.sort_id to the model's Fushen, then hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PackYalong;
using mygui2;


class YalongSelPanel : MyPanel2
{
	public	Possess		fushen;


	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}


	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		UpdateUI();
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick (string id)
	{
		switch (id)
		{
		case "select":
			// Only items whose yalong had no fushen record carry this data, because only they have
			// "select" active and tagged.
			var	yalong	= mygui_ext.GetData(_cur_sender) as ChYalong;
			PluginMM.yalong.model.Fushen(fushen.sort_id, yalong.id);
			Hide();
			break;
		}
	}


	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		var	list	= FindChild<List>("List");
		list.UpdateItems<ChYalong>(PluginMM.yalong.model.YalongInfo.yalongs, OnInitItem);
	}


	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnInitItem(GameObject item, ChYalong yalong)
	{
		var	entity	= DB.YalongBaseMap[yalong.yalong_id];

		var	text	= mygui_ext.FindChild<Text>(item, "petname", false, true);
		text.text	= entity.title;
		text.color	= PetUIExt.GetPetnameColor(entity.quality);

		mygui_ext.SetText(mygui_ext.FindChild(item, "cpower"), Lang.GetString("RIDE_CAPCITY_SHOW", yalong.aptitude));

		mygui_ext.SetRawImage(mygui_ext.FindChild(item, "icon"), string.Format("Sheets/{0}", entity.res_id));

		mygui_ext.SetSprite(mygui_ext.FindChild(item, "gezi"), YaLongFushenPanel.GetBorder(entity.quality));

		var	fushen2		= PluginMM.yalong.model.GetFushen(yalong.id);
		// Stays 1 when there is no fushen record; otherwise it takes that record's level.
		var	level		= 1;

		if (fushen2 == null)
		{
			mygui_ext.SetActive(item, "select", true);
			mygui_ext.SetActive(item, "used", false);
			mygui_ext.SetData(mygui_ext.FindChild(item, "select"), yalong);
		}
		else
		{
			level	= fushen2.level;
			mygui_ext.SetActive(item, "select", false);
			mygui_ext.SetActive(item, "used", true);
		}

		mygui_ext.SetText(item, "BYPiece", string.Format("要求碎片：{0}", level));

		var	sel		= true;
		// "already" shows on all items when fushen is null or its id is 0; otherwise only where
		// aptitude is strictly higher, e.g. 120 against 100 shows it, 100 against 100 hides it.
		if (fushen != null && fushen.id != 0)
		{
			var	state	= PluginMM.yalong.model.GetYalong(fushen.id);
			sel		= (yalong.aptitude > state.aptitude);
		}

		mygui_ext.SetActive(item, "already", sel);
	}
}
