/*
 * Shows a pickable list of equipment for one star slot and lets the player dress the chosen item
 * into that slot. OnShow loads all item bars and calls updateview. updateview wraps items from
 * package list 18, plus items worn in other slots of the same star type, in TwoStarIteminfo
 * objects, sorts them and fills the list through updateitem. Clicking an item's background dresses
 * it into the slot that pet_type and star_type select, then hides the panel. Both fields are read
 * on every refresh and click, so they should be set before the panel is shown.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one list entry, built from either a package item (ch_iteminfo) or an item worn in another
/// slot (src_itembar); the other field stays null, and both are passed to DressEquip.
/// </summary>
public class TwoStarIteminfo
{

	public ChItemPackage 	ch_iteminfo = null;
	public EquipBase 		itembase = null;
	public int				ch_equip_id = 0;
	public bool is_better;

	public ChItemBar 		src_itembar = null;
}

public class TwostarDresspanel: MyPanel2
{
	private UnityEngine.UI.List m_itemlist;
	
	public int star_type;
	public int pet_type;

	/// <summary>
	/// Cached by updateview so that sortitem compares against the role's profession without reading
	/// the role model on every comparison.
	/// </summary>
	private int m_roleprof;
	private List<ChItemBar> itembarlist;

	protected override void OnInit ()
	{
		m_itemlist = base.FindChild("itemlist/Viewport/Content").GetComponent<UnityEngine.UI.List> ();
	}

	protected override void OnShow ()
	{
		base.FindChild ("/Text", false).SetText (Lang.GetString(Local.Repair_Title));
		itembarlist = PluginMM.twostar.model.GetAllItembars();
		updateview ();
	}

	void updateitem( GameObject itemGo, TwoStarIteminfo iteminfo)
	{
		equip_ext.SetItemBarEquipBoxUI(itemGo.FindChild("itembg/iconbg/icon"), iteminfo.itembase.id, 0, -1);
		GameObject lv_gohm = itemGo.FindChild("lv_gohm");
		GameObject lvtext = lv_gohm.FindChild("lvtext");
		lvtext.SetText(iteminfo.itembase.title);
		lvtext.GetComponent<Text>().color = PackageUtils.GetColorByQuality(iteminfo.itembase.quality);
		lv_gohm.FindChild("intro").SetText(iteminfo.itembase.intro);

		itemGo.FindChild("itembg/start_add_icon").SetActive( iteminfo.is_better);

		int roleprof = PluginMM.role.model.role.prof;
		GameObject prof_icon = itemGo.FindChild("Equip_prof_img");
		GameObject itembg = itemGo.FindChild("itembg");
		// Only items for the role's profession and this star type get a visible background, which
		// carries the click data; other items show the profession label instead.
		bool isuse = iteminfo.itembase.prof == roleprof && iteminfo.itembase.equip_sort_id==star_type;

		if(isuse){
			itembg.SetActive(true);
			prof_icon.SetText("");
			itembg.FindChild("dresstxt").SetText(Lang.GetString("TwoStar_Dress"));
			string petname = PluginMM.twostar.model.GetPetName (iteminfo.ch_equip_id,itembarlist);
			itembg.FindChild ("petnametxt").SetText (petname);
			itembg.SetData(iteminfo);
		}
		else{
			itembg.SetActive(false);
			prof_icon.SetText(Lang.GetString(Local.Equipment_Strengthen_Equip));
			itembg.FindChild("petnametxt").SetText("");
		}
	}

	/// <summary>
	/// Puts usable items first, then orders by descending quality: an item of quality 3 against one
	/// of quality 5 returns 5 - 3 = 2, so the quality-5 item comes first.
	/// </summary>
	int sortitem(TwoStarIteminfo infoa,TwoStarIteminfo infob){

		bool isuseA = infoa.itembase.prof == m_roleprof && infoa.itembase.equip_sort_id==star_type;
		bool isuseB = infob.itembase.prof == m_roleprof && infob.itembase.equip_sort_id==star_type;

		if(isuseA != isuseB)
		{
			return (isuseA)?-1:1;
		}

		return infob.itembase.quality - infoa.itembase.quality;
	}

	void updateview ()
	{
		if (!base.Visible)
			return;

		m_roleprof = PluginMM.role.model.role.prof;

		List<ChItemPackage> packagelist = PluginMM.packageControl.model.packageTypeDic [18];
		List<TwoStarIteminfo> datalist = new List<TwoStarIteminfo>();

		TwoStarIteminfo info;
		int order_by = TwostarModel.getEquipOrderby(pet_type,star_type);

		for (int i = 0; i < packagelist.Count; ++i) {
			info = new TwoStarIteminfo();
			info.ch_iteminfo = packagelist[i];
			info.itembase = DB.EquipBaseMap[info.ch_iteminfo.equip_id];

			info.ch_equip_id = info.ch_iteminfo.ch_equip_id;
			info.is_better = PluginMM.equipBarControl.IsBetterZhBei(info.ch_iteminfo.ch_equip_id,info.ch_iteminfo.equip_id,null,false,order_by); 
			datalist.Add(info);
		}

		for (int i = 0; i < itembarlist.Count; ++i) {
			ChItemBar itembar = itembarlist[i];
			// An equip_id of 0 marks an empty bar.
			bool isempty = itembar.equip_id==0;
			if(isempty)
				continue;

			int startype = TwostarModel.getStartype(itembar.order_by);
			// Keeps only bars of the same star type, and skips the target slot itself so its
			// current item is not offered again.
			if(startype!=star_type || itembar.order_by==order_by)
				continue;

			info = new TwoStarIteminfo();
			info.itembase = DB.EquipBaseMap[itembar.equip_id];
			info.ch_equip_id = itembar.ch_equip_id;
			info.src_itembar = itembar;
			info.is_better = PluginMM.equipBarControl.IsBetterZhBei(itembar.ch_equip_id,itembar.equip_id,null,false,order_by); 

			datalist.Add(info);
		}
		
		datalist.Sort(sortitem);

		m_itemlist.UpdateItems (datalist, updateitem, 0);
	}

	protected override void OnClick (string id)
	{
		if (id == "itembg") {
			// The data comes from the SetData call in updateitem, which only usable items receive.
			TwoStarIteminfo iteminfo = _cur_sender.GetData() as TwoStarIteminfo;
			int order_by = TwostarModel.getEquipOrderby(pet_type,star_type);
			Log.LogInfo("炼星装备穿戴顺序："+order_by);
			PluginMM.equipBarControl.DressEquip(iteminfo.ch_iteminfo,iteminfo.src_itembar,order_by);
			base.Hide();
		}
	}
}
