/*
 * Lists the runes that can be dressed into one slot (now_equip_sort_id) of one rune bar
 * (now_bar_id), and sends the dress request when one is picked. On show, UpdateUI gathers two
 * kinds of rune: unworn runes in the package that fit this slot, and the rune in the same slot of
 * every other bar. It sorts them with ItemDataCmp and fills EquipList through SetEquipItemData.
 * SetEquipItemData attaches each row's CLItemData to its @DressItemButton, and OnClick reads that
 * data back to request the chosen rune before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;
using entity;


public partial class RuneDressPanel : mygui2.MyPanel2
{
	/// <summary>
	/// These are the target bar and slot. Both must be set before the panel is shown, because
	/// UpdateUI filters and compares against them.
	/// </summary>
	public int                                         now_bar_id;
	public int                                   now_equip_sort_id; 


	private SafeDictionary<int, EquipBase>         EquipBaseMap = DB.EquipBaseMap; 

	private partial class CLItemData
	{
		public ChEquip     ch_equip       = null; 
		/// <summary>
		/// A value of -1 marks a rune taken from the package; otherwise this holds the id of the
		/// bar that wears the rune.
		/// </summary>
		public int         in_bar_id      = 0; 
		/// <summary>
		/// Package runes leave this empty, which hides the Pos label in SetEquipItemData.
		/// </summary>
		public string      pet_nick       = null; 

		/// <summary>
		/// Holds whether the rune's suit counts as dressed on the target bar, as reported by
		/// IsDressedSuitById. When true, the row gets the extra icon.
		/// </summary>
		public bool        is_match_suit  = false; 
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
	{
		UpdateUI(); 
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
	{
		if(id != "@DressItemButton")
		{
			return; 
		}

		// SetEquipItemData attached this data to the button, so each click carries the rune of its
		// own row.
		CLItemData cli = mygui_ext.GetData(_cur_sender) as CLItemData; 
		PluginMM.rune.model.SendDressRune(now_bar_id, cli.ch_equip.equip_id, cli.ch_equip.id); 
		PlayHide(); 
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int ItemDataCmp(CLItemData a, CLItemData b)
	{
		ChEquip ac = a.ch_equip; 
		ChEquip bc = b.ch_equip; 

		// Package runes (in_bar_id -1) sort before runes worn on other bars. Within each group,
		// higher quality comes first, then higher fight_capacity. For example, two package runes
		// of equal quality with capacities 300 and 200 are ordered 300 first.
		if(a.in_bar_id >= 0 && b.in_bar_id < 0) 
		{
			return 1; 
		}
		else if(a.in_bar_id < 0 && b.in_bar_id >= 0)
		{
			return -1; 
		}

		EquipBase ae = EquipBaseMap[a.ch_equip.equip_id]; 
		EquipBase be = EquipBaseMap[b.ch_equip.equip_id]; 

		if(ae.quality > be.quality)
		{
			return -1; 
		}
		else if(ae.quality < be.quality)
		{
			return 1; 
		}
		else
		{
			if(ac.fight_capacity > bc.fight_capacity)
			{
				return -1; 
			}
			else if(ac.fight_capacity < bc.fight_capacity)
			{
				return 1; 
			}
			else
			{
				return 0; 
			}
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateUI()
	{
		// A hidden panel skips the rebuild, and OnShow calls this again once the panel is visible.
		if(Visible == false)
		{
			return; 
		}

		List<CLItemData>       clist = new List<CLItemData>();  

		RuneControl      rc = PluginMM.rune; 
		Dictionary<int, List<ChItemPackage>>   pkgc = PluginMM.packageControl.model.packageTypeDic; 

		List<ChItemPackage> epkg = null; 
		// Package type 20 is the source. Entries with no stack or no equip id are skipped, as are
		// runes for a different slot.
		if(pkgc.ContainsKey(20))
		{
			epkg = pkgc[20]; 
		}

		if(epkg != null)
		{
			foreach(ChItemPackage item in epkg)
			{
				if(item.stack_num <= 0 || item.equip_id <= 0)
				{
					continue; 
				}

				EquipBase eb = EquipBaseMap[item.equip_id]; 
				if(eb.equip_sort_id != now_equip_sort_id)
				{
					continue; 
				}

				ChEquip ce = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id, 0); 

				CLItemData cli = new CLItemData(ce, -1, "", rc.IsDressedSuitById(now_bar_id, eb.suit_id, now_equip_sort_id)); 

				clist.Add(cli); 
			}
		}
		
		// Each other bar adds the rune in the same slot if one is worn there (ch_equip_id > 0).
		// The target bar itself is skipped.
		Dictionary<int, Dictionary<int, RuneItem>> ri_bars_dic = PluginMM.rune.model.rune_item_bars_dic; 
		foreach(int bar_id in ri_bars_dic.Keys)
		{
			if(bar_id == now_bar_id)
			{
				continue; 
			}

			Dictionary<int, RuneItem> ri_bar = ri_bars_dic[bar_id]; 

			RuneItem ri = ri_bar[now_equip_sort_id]; 
			if(ri.ch_equip_id > 0)
			{
				ChEquip        ce    = PluginMM.equipControl.model.GetEquipInfo(ri.ch_equip_id, ri.equip_id, 0); 
				ChPet          cp    = PluginMM.pet.model.GetChPetByBarId(bar_id); 

				string         pn    = ""; 
				EquipBase      eb    = EquipBaseMap[ce.equip_id]; 
				// If a bar has no pet, the nick stays empty and the row shows no owner label.
				if(cp != null) 
				{
					pn = DB.PetBaseMap[cp.pet_id].nick; 
				}

				CLItemData cli = new CLItemData(ce, bar_id, pn, rc.IsDressedSuitById(now_bar_id, eb.suit_id, now_equip_sort_id)); 

				clist.Add(cli); 
			}
		}

		// The list is sorted before UpdateItems, so the sorted order is the display order.
		clist.Sort(ItemDataCmp); 

		mygui_ext.SetText(FindChild("Count") , Lang.GetString("OtherPetEquipCount") ); 

		FindChild<List>("EquipList").UpdateItems<CLItemData>(clist, SetEquipItemData); 

		GameObject none_tx = FindChild("NoneTx"); 
		// The placeholder shows only when no candidate rune was found.
		none_tx.SetActive( clist.Count == 0 ); 
		if(clist.Count == 0)
		{
			mygui_ext.SetText(none_tx , Lang.GetString("NoEquipCanUse") ); 
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetEquipItemData(GameObject go_item, CLItemData item_data)
	{
		ChEquip       ce  = item_data.ch_equip; 
		RuneEffect    rt  = ce.rune; 

		GameObject    ilu = mygui_ext.FindChild(go_item, "@DressItemButton"); 
		mygui_ext.SetData(ilu, item_data); 
		
		EquipBase      eb = EquipBaseMap[ce.equip_id]; 

		GameObject Nillu = mygui_ext.FindChild(go_item, "Name"); 
		equip_ext.SetRuneItemUI(Nillu, ce, true); 
		if(item_data.is_match_suit)
		{
			equip_ext.SetEquipItemYuanfenIcon(Nillu, true); 
		}

		mygui_ext.SetText(mygui_ext.FindChild(go_item, "EquipTitle"), eb.title); 
		equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(go_item, "EquipTitle"), eb.quality); 

		mygui_ext.SetText(mygui_ext.FindChild(go_item, "RuneAddition"), RuneUtils.GetRuneEffectStrSimple(ce, eb)); 

		GameObject pos = mygui_ext.FindChild(go_item, "Pos"); 
		mygui_ext.SetText(pos, Lang.GetString("PetName", new object[] { item_data.pet_nick })); 
		mygui_ext.SetActiveIfNeed(pos, !string.IsNullOrEmpty(item_data.pet_nick)); 
	}
}
