/*
 * Shows a list of package items that can be applied to the equipment in the given bar slot, and
 * reports the chosen item's id through callback. Each time the panel is shown, it rebuilds the
 * list: it keeps items whose sort id is 2105 and whose EquipIDArr includes the bar equipment's
 * sort id, then orders them by quality, highest first. Each row's AddView button carries that
 * row's EquipBase. barinfo and callback must be set before the panel is shown.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using mygui2;

public class
FuMoItem
{
	public entity.EquipBase baseinfo;
	public entity.ChItemPackage chiteminfo;
}

public class
EquipFuMoSelectPanel : MyPanel2
{
	private int putEquipid;
	public Action<int> callback;
	public entity.ChItemBar barinfo;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		updateview();
	}

	/// <summary>
	/// Sort comparison giving higher quality first, e.g. a=2, b=5 returns 3, so b goes before a.
	/// </summary>
	int sortItem(FuMoItem a, FuMoItem b)
	{
		return b.baseinfo.quality - a.baseinfo.quality;
	}

	void updateview()
	{
		FindChild("FuMoAddText", false, true)
		   .SetText(Lang.GetString("fumo_add_tip",
			   DB.ItemBarBaseMap[barinfo.order_by].fumo_add));
		UnityEngine.UI.List list = FindChild("FuMoList", false, true).GetComponent<UnityEngine.UI.List>();
		// Clears earlier rows so repeated shows don't stack entries.
		list.RemoveAllItems(false);
		List<entity.ChItemPackage> ItemBarLits = PluginMM.packageControl.model.GetItemList(2);
		List<FuMoItem> fumolist = new List<FuMoItem>();
		entity.EquipBase equipbase = DB.EquipBaseMap[barinfo.equip_id];
		Log.LogInfo("equip id:{0} sort:{1}", equipbase.id, equipbase.equip_sort_id);
		for (int i = 0; i < ItemBarLits.Count; i++)
		{
			entity.EquipBase itembase = DB.EquipBaseMap[ItemBarLits[i].equip_id];
			if (itembase.equip_sort_id != 2105)
				continue;
			// Matching is against the bar equipment's sort id, not its equip id.
			var EquipIDArr = HashtableUtils.GetArrayList(itembase.function_value2, "EquipIDArr");
			bool issuit = EquipIDArr.Contains(equipbase.equip_sort_id);
			if (!issuit)
				continue;
			FuMoItem add = new FuMoItem();
			add.baseinfo = itembase;
			add.chiteminfo = ItemBarLits[i];
			fumolist.Add(add);
		}
		fumolist.Sort(sortItem);
		list.UpdateItems<FuMoItem>(fumolist, updateItem, 0);
	}

	void updateItem(UnityEngine.GameObject itemgo, FuMoItem info)
	{
		entity.EquipBase eqinfo = info.baseinfo;
		equip_ext.SetEquipBoxUI(
		   itemgo.FindChild("EquipBox", false, true), eqinfo.id, info.chiteminfo.stack_num, 0,
		   2, true, false, true);
		itemgo.FindChild("Name2", false, true).SetText(eqinfo.title);
		itemgo.FindChild("Name2", false, true).GetComponent<UnityEngine.UI.Text>().color
			= PackageUtils.GetColorByQuality(eqinfo.quality);
		itemgo.FindChild("Name1", false, true).SetText(eqinfo.intro);
		// Lets OnClick recover this row's EquipBase from the clicked button.
		itemgo.FindChild("AddView", false, true).SetData(eqinfo);
		itemgo.SetData(eqinfo);
	}

	protected override void OnClick(string id)
	{
		if (id != "AddView")
			return;
		entity.EquipBase info = _cur_sender.GetData() as entity.EquipBase;
		// Hands the selected item's equip id to the caller; callback must be non-null here.
		callback.Invoke(info.id);
		Hide();
	}
}
