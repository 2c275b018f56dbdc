/*
 * Lists the package equipment that can go into one slot, described by the ChItemBar or
 * PetBaowuItem given to Show or Show2, and dresses the chosen item. OnShow copies that slot's
 * equip id, order_by and ch_equip_id into private fields, then InitDataList filters the package
 * against them, adds matching dragon bar items, sorts and hands the rows to the UI list. The
 * list's ItemUpdate callback fills each row and finishes with SetChEquipInfoToUI, which the change
 * handlers also reuse. Show2's callbacks can replace both the slot test and the dress action.
 */
using UnityEngine;
using entity;
using System.Collections.Generic;
using mygui2;
using System;
using System.Linq;
using UnityEngine.UI;


public partial class EquipDressPanel : MyPanel2
{
	/// <summary>
	/// Only a ChItemBar leads to DressEquip in OnUsedClick; any other value just hides the panel.
	/// </summary>
	public object oldEquip;

	/// <summary>
	/// These three stay 0 unless OnShow recognises oldEquip's type. A 0 equip id labels the button
	/// "dress" instead of "replace", and a 0 ch_equip_id hides the "better" flag.
	/// </summary>
	private int _old_euqip_id = 0;
	private int _old_order_by = 0;
	private int _old_ch_equip_id = 0;

	/// <summary>
	/// Receives the candidate EquipBase and the slot's order_by. When null, InitDataList compares
	/// EquipUtils.GetEquipOrderBy(equip,-1) with the slot's order_by instead.
	/// </summary>
	public Func<EquipBase,int,bool> CheckEquipOK;
	/// <summary>
	/// When set, OnClick passes it the row's package and bar info and hides the panel, bypassing
	/// OnUsedClick.
	/// </summary>
	public Action<ChItemPackage,ChItemBar> DressClick;

	/// <summary>
	/// Both callbacks are cleared, so the default slot test and dress path apply.
	/// </summary>
	public static void Show(object chItem)
	{
		EquipDressPanel panel = new EquipDressPanel();
		panel.oldEquip = chItem;
		panel.CheckEquipOK = null;
		panel.DressClick = null;
		panel.Show();
	}

	public static void Show2(object chItem,Func<EquipBase,int,bool> checkequip,Action<ChItemPackage,ChItemBar> dressclick)
	{
		EquipDressPanel panel = new EquipDressPanel();
		panel.oldEquip = chItem;
		panel.CheckEquipOK = checkequip;
		panel.DressClick = dressclick;
		panel.Show();
	}


	protected override void OnShow ()
	{

		if(oldEquip is ChItemBar)
		{
			ChItemBar item = oldEquip as ChItemBar;
			_old_euqip_id = item.equip_id;
			_old_order_by = item.order_by;
			_old_ch_equip_id = item.ch_equip_id;
		}
		else if(oldEquip is PetBaowuItem)
		{
			PetBaowuItem item = oldEquip as PetBaowuItem; 
			_old_euqip_id = item.equip_id;
			// For a PetBaowuItem, its equip_sort_id takes the place of order_by.
			_old_order_by = item.equip_sort_id;
			_old_ch_equip_id =  item.ch_equip_id;
		}

		InitDataList();
	}


	private void  InitDataList()
	{
		if(!Visible)
			return;

		Character cha = PluginMM.role.model.role;
		List<KeyValuePair<int,ChItemPackage>> list = PluginMM.packageControl.model.packageDic.ToList();
		List<CanDressItem> newlist = new List<CanDressItem>();

		for (int i = 0; i < list.Count; i++)
		{
			// Skipping entries without an equip_id or ch_equip_id lets every kept row look up both
			// its EquipBase and its ChEquip later.
			if(list[i].Value.equip_id==0)   // 不是装备
				continue;

			if(list[i].Value.ch_equip_id==0)
				continue;
			
			// ItemUpdate and SetChEquipInfoToUI index EquipBaseMap directly and depend on this
			// filter.
			if(!DB.EquipBaseMap.HasKey(list[i].Value.equip_id))     //没有对应装备
				continue;
			
			EquipBase equip = DB.EquipBaseMap[list[i].Value.equip_id];

			bool isOK = false;
			if(CheckEquipOK!=null)
			{
				isOK = CheckEquipOK(equip,_old_order_by);
			}
			else
			{
				int orderBy = EquipUtils.GetEquipOrderBy(equip,-1);
				isOK = orderBy == _old_order_by;  //检查替换的部位是否正确
			}

			if(!isOK)
				continue;

			// A prof of 0 lets any profession wear the item.
			if(equip.prof != 0 && equip.prof!=PluginMM.role.model.role.prof)  //检查装备是否符合职业，等级
				continue;

			if(equip.juewei_level>PluginMM.target.model.CurPeerage)
				continue;

			if(equip.id==10130002 && cha.gender != 2)  // 策划临时的冰晶
				continue;

			if(equip.sub_sort_id == 101601)
				continue;

			if(EquipUtils.IsHasExpireZhBei(equip.equip_sort_id) && PluginMM.equipControl.model.isExpire(list[i].Value.ch_equip_id)) //包含过期祝福的装备不显示
				continue;

			CanDressItem chitem = new CanDressItem();
			chitem.baginfo = list[i].Value;
			newlist.Add(chitem);
		}
		
		// For a dragon bar, equipped items from bars of the same equip sort are offered too,
		// except the one already in this slot (matched by ch_equip_id).
		if(ItemBarUtils.IsDragonBar(_old_order_by))
		{
			int equipSortid = DragonUtils.GetItemSortidByOrderby(_old_order_by);
			List<CanDressItem>  barItems = DragonUtils.GetSameEquipsortBar(equipSortid);
			for(int j = 0; j < barItems.Count; j++)
			{
				CanDressItem barItem = barItems[j];
				if(barItem.barinfo.ch_equip_id == _old_ch_equip_id)
					continue;

				newlist.Add(barItem);
			}
		}

		// With nothing to show, UpdateItems is not called; the list is only hidden behind the
		// NoEquip view.
		if (newlist.Count == 0)
		{
			FindChild (ePanelChildName.ScrollView, false, true).SetActive (false);
			FindChild (ePanelChildName.NoEquip, false, true).SetActive (true);
			return;
		}

		FindChild (ePanelChildName.ScrollView, false, true).SetActive (true);
		FindChild (ePanelChildName.NoEquip, false, true).SetActive (false);

		// Package items (no barinfo) come before bar items: a package item a against a bar item b
		// returns -1, so a is placed first. Pairs from the same group are ordered by
		// SortZhuangbeiPackageList.
		newlist.Sort(( a,  b) => {
			if(a.barinfo==null && b.barinfo!=null)
				return -1;

			if(a.barinfo!=null&&b.barinfo==null)
				return 1;

			return EquipUtils.SortZhuangbeiPackageList(a.baginfo,b.baginfo);
		});
		
		FindChild<UnityEngine.UI.List>(ePanelChildName.EquipList, false, true).UpdateItems<CanDressItem>(newlist, ItemUpdate, 0);
	}

    /// <summary>
    /// The row holds the ChItemPackage, while the use button holds the CanDressItem that OnClick
    /// reads back through _cur_sender.
    /// </summary>
    void ItemUpdate(GameObject item,CanDressItem chItem)
    {
        mygui_ext.SetData(item, chItem.baginfo);
        GameObject useBtn = mygui_ext.FindChild(item, ePanelChildName.UseBtn, false, true);
        mygui_ext.SetData(useBtn, chItem);

        int equip_id = chItem.baginfo.equip_id;
        int ch_equip_id = chItem.baginfo.ch_equip_id;
        EquipBase equip = DB.EquipBaseMap[equip_id];

        // Each fill resets the row's toggle to interactable and off.
        item.GetComponent<Toggle>().interactable = true;
        item.GetComponent<Toggle>().isOn = false;

        ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(ch_equip_id, equip_id, 0);
        equip_ext.SetEquipIconAndActive(mygui_ext.FindChild(item, ePanelChildName.Icon, false, true), equip.id);
        equip_ext.SetEquipQulityBg(mygui_ext.FindChild(item, ePanelChildName.QualityBg, false, true), equip.id);
        mygui_ext.SetText(item, ePanelChildName.EquipZhuangbeiTitle, equip.title);
        mygui_ext.SetText(item, ePanelChildName.EquipName, "");

        string introstr;
        // The intro starts with the combat power only when it is above 0.
        if(ch_equip.fight_capacity>0)
            introstr = Lang.GetString("inset_zhanli",ch_equip.fight_capacity)+HtmlUtils.homa+" ";  //战力
        else
            introstr = "";

        // For dragon bars the intro is overwritten, which drops the power text. When the row comes
        // from another bar, it also names the equipment it will replace.
        if(ItemBarUtils.IsDragonBar(_old_order_by))
        {
            introstr = HtmlUtils.SetColor(Lang.GetString("dragon_equip"), TextStyleId.Yellow);
            introstr += HtmlUtils.SetColor(DragonUtils.GetDragonBuweiName(equip.equip_sort_id), TextStyleId.LightPurple);

            GameObject oldNameObj = mygui_ext.FindChild(useBtn, ePanelChildName.OldEquipName, false, true);
            string oldName;
            if(chItem.barinfo!=null)
                oldName = Lang.GetString("replace_equip_name", chItem.oldEquipName);
            else
                oldName = "";
            mygui_ext.SetTextAndActive(oldNameObj, oldName);

            int dragonSortId = DragonUtils.GetDragonIdByItembar(_old_order_by);
            DragonUtils.SetEquipSuitFlag(mygui_ext.FindChild(item, ePanelChildName.QualityBg, false, true), equip, dragonSortId);
        }

        // A PK bar shows no equip.intro. It appends the breakthrough effect matching
        // pk_effect_type at the level of the table's first entry, or nothing if no entry matches.
        if(!ItemBarUtils.isPKBar(_old_order_by))
        {
            introstr += equip.intro;
        }
        else
        {
            int tupolevel = DB.PkEquipTupoEffectList[0].level;
            PkEquipTupoEffect tupodesc =  DB.PkEquipTupoEffectList.Find(x=>x.effect_type==ch_equip.pk_effect_type&&x.level==tupolevel);
            if(tupodesc!=null)
                introstr=introstr+Lang.GetString("broken_effect{0}",tupodesc.desc);
        }

        mygui_ext.SetText(item, ePanelChildName.EquipAttribute, introstr);  //属性
        mygui_ext.FindChild(item, ePanelChildName.EquipTitle, false, true).SetActive(false);

        if (equip.jewel_level <= 0)
        {
            mygui_ext.SetActive(item, ePanelChildName.Lock, false, true);
        }
        else
        {
            mygui_ext.SetActive(item, ePanelChildName.Lock, true, true);
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.Jewel, false, true), equip.jewel_level.ToString());  //宝石
        }

        if (chItem.baginfo.stack_num <= 1)
            mygui_ext.SetActive(item, ePanelChildName.Num, false, true);
        else
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.Num, false, true), chItem.baginfo.stack_num.ToString());

        // A slot that already held equipment gets "replace"; an empty slot gets "dress" and loses
        // the ZhuangbeiTitle flag.
        if (_old_euqip_id != 0)
        {
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.UseBtn, false, true), Lang.GetString("btn_replace"));
        }
        else
        {
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.UseBtn, false, true), Lang.GetString("btn_dress"));
            mygui_ext.FindChild(item, ePanelChildName.ZhuangbeiTitle, false, true).SetActive(false);
        }

		SetChEquipInfoToUI(item,PluginMM.equipControl.model.GetEquipInfo(ch_equip_id, equip_id, 0));
    }

	/// <summary>
	/// With a null item, the row is found by comparing each row's ChItemPackage.ch_equip_id with
	/// ch_equip.id. The method returns when no row shows that equipment.
	/// </summary>
	public void SetChEquipInfoToUI (GameObject item,ChEquip ch_equip)
	{
		EquipBase baseinfo = DB.EquipBaseMap[ch_equip.equip_id];

		if(item == null)
		{
			UnityEngine.UI.List equipList = FindChild<UnityEngine.UI.List>(ePanelChildName.EquipList, false, true);
			for(int i = 0; i < equipList.ItemCount; i++)
			{
				if((mygui_ext.GetData(equipList.GetItem(i)) as ChItemPackage).ch_equip_id == ch_equip.id)
				{
					item = equipList.GetItem(i);
					break;
				}
			}
		}

		if(item == null)
			return;

		// The flag shows when IsBetterZhBei rates the candidate better. It is hidden when the slot
		// was empty.
		if(_old_ch_equip_id == 0)
		{
			mygui_ext.FindChild(item, ePanelChildName.ZhuangbeiTitle, false, true).SetActive(false);
		}
		else
		{
			PluginMM.equipControl.model.GetEquipInfo(_old_ch_equip_id, _old_euqip_id, 0);
			bool isBetter = PluginMM.equipBarControl.IsBetterZhBei(ch_equip.id, ch_equip.equip_id, null, false, -1);
			mygui_ext.FindChild(item, ePanelChildName.ZhuangbeiTitle, false, true).SetActive(isBetter);
		}

		// use_expire is in seconds, so the server time in ms is divided by 1000. An expiry one
		// hour past now shows the remaining time; an expiry in the past shows the validity text.
		if(ch_equip.use_expire!=0)   // 限时
		{
			int now = (int)(TimeUtils.GetServerTimeMs() / 1000);

			if(ch_equip.use_expire>now)
			{
				mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.EquipTitle, false, true),EquipUtils.GetEquipExpireStr(ch_equip));

			}
			else
			{
				mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.EquipTitle, false, true),  Lang.GetString("TERM_OF_VALIDITY"));
			}	
		}

		// Because this is written after the expiry text to the same EquipTitle child, a non-empty
		// mixer_nick replaces that text.
		if(!string.IsNullOrEmpty(ch_equip.mixer_nick))
			mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.EquipTitle, false, true),Lang.GetString("id{0}baseid{1}",ch_equip.mixer_nick));

		// Only package_type 7 items carrying pet_baowu data get a level label. A level above 0
		// shows "Lv.N" and hides the jewel lock.
		if(baseinfo.package_type != 7 || ch_equip.pet_baowu == null)
			return;

		if (ch_equip.pet_baowu.level == 0) 
		{
			mygui_ext.SetText(mygui_ext.FindChild(item, ePanelChildName.EquipName, false, true), "");
		} 
		else 
		{
			mygui_ext.SetActive(item, ePanelChildName.Lock, false, true);
			mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, ePanelChildName.EquipName, false, true), "Lv." + ch_equip.pet_baowu.level.ToString());
		}
	}

	/// <summary>
	/// Updates only the row showing this ChEquip, and does nothing while hidden.
	/// </summary>
	private void OnChEquipUpdate(ChEquip chEquip)
	{
		if(!Visible)
			return;

		SetChEquipInfoToUI(null, chEquip);
	}

	/// <summary>
	/// Both package handlers rebuild the whole list, but only while the panel is visible.
	/// </summary>
	private void OnPackageItemUpdate()
	{
		if(!Visible)
			return;

		InitDataList();
	}

	public void OnPackageUpdate()
	{
		if(!Visible)
			return;

		InitDataList();
	}
	
	protected override void OnClick (string id)
	{
		// Other click ids are ignored. A button without CanDressItem data does nothing.
		if(id==eUIEvent.UseItem)
		{
			CanDressItem chItem = mygui_ext.GetData(_cur_sender) as CanDressItem;
			if(chItem==null)
				return;

			if(DressClick!=null)
			{
				DressClick(chItem.baginfo,chItem.barinfo);
				base.PlayHide();
			}
			else
			{
				OnUsedClick(chItem);
			}
		}

	}

	/// <summary>
	/// A dragon bar slot passes the bar info and its order_by to DressEquip. Other ChItemBar slots
	/// call the (byte)1 overload. Each path then hides the panel.
	/// </summary>
	private void OnUsedClick(CanDressItem chItem)
	{
		if(oldEquip is ChItemBar)
		{
			ChItemBar item2 = oldEquip as ChItemBar;

			if(item2!=null && ItemBarUtils.IsDragonBar(item2.order_by))
			{
				PluginMM.equipBarControl.DressEquip(chItem.baginfo,chItem.barinfo,item2.order_by);  //替换该部位装备
				
				base.PlayHide();
			}
			else
			{
				PluginMM.equipBarControl.DressEquip(chItem.baginfo,(byte)1);  //替换该部位装备
				
				base.PlayHide();
			}
		}
		else
		{
			base.PlayHide();
		}
	}
}
