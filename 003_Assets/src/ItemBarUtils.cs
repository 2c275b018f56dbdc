/*
 * Drives an equipment-bar strengthening panel. It draws the bars, collects non-stackable package
 * equips that can be consumed ("eaten") for experience, and picks or lists them for selection. It
 * then previews the resulting level, attributes, experience fill and silver cost, and separately
 * fills the jinglian attribute and material panels. The main path is GetEnEatEquips, which groups
 * package instances by equip id, then initEquipItemData, which flattens and sorts them, then
 * OnClickAutoSelEatEquips or the selection panel, then UpdateEatEquipItemBar.
 * UpdateEatEquipItemBar sums the selection's experience, runs CalcUpgrade and calls
 * updateAttribBox, updateExpBox and updateSilverBox in turn. The bar type (1 or 2) chooses the
 * equip filter, the level cap and the silver rate, and all state is read from the package, role
 * and bar models through PluginMM.
 */
using System;  
using System.Collections;  
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;
// 物体强化 饰品 龙器面板主逻辑
public static class ItemBarUtils
{
	/// <summary>
	/// Sentinel need-experience value: the CalcUpgrade callback and updateExpBox return it at a
	/// level cap, and CalcUpgrade stops as soon as it sees it.
	/// </summary>
	public const int MAX_NEED_EXP = 1999999999;
	//装备条的类型 龙器装备 竞技场装备
	public const int DragonEquipType = 1;
	/// <summary>
	/// Bar type values compared in updateExpBox, updateSilverBox, UpdateEatEquipItemBar,
	/// OnClickEatEquipItem and CheckHasEatEquip; any other value falls through to each method's
	/// defaults.
	/// </summary>
	public const int PKEquipType = 2;
	/// <summary>
	/// Equip ids passed to ShowItemGet when no eatable equip of the matching bar type is found in
	/// the package.
	/// </summary>
	public static int DragonEquipId = 89000057;
	public static int PKEquipId = 89000063;

	// 装备条配置： 类型-装备部位-配置
	public static Hashtable dragonConfigList = new Hashtable{
		{
			1, new Hashtable{
								{"equip_type",1},
								{"need_quality", new Hashtable{{1,1},{2,2}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc1"}
			}
		},
		{
			2, new Hashtable{
								{"equip_type",2},
								{"need_quality", new Hashtable{{1,3},{2,4}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc2"}
			}
		},
		{
			3, new Hashtable{
								{"equip_type",3},
								{"need_quality", new Hashtable{{1,5},{2,6}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc3"}
			}
		},
		{
			4, new Hashtable{
								{"equip_type",4},
								{"need_quality", new Hashtable{{1,7},{2,8}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc4"}
			}
		},
		{
			5, new Hashtable{
								{"equip_type",5},
								{"need_quality", new Hashtable{{1,9},{2,10}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc5"}
			}
		},
	};
	/// <summary>
	/// Per-slot auto-select rules read by IsAutoSelSetEquip: the key and "equip_type" give the
	/// slot, and the values (not keys) of "need_quality" list matching qualities. This table has
	/// six slots, and its first accepts quality 0 only.
	/// </summary>
	public static Hashtable PkConfigList = new Hashtable{
		{
			1, new Hashtable{
								{"equip_type",1},
								{"need_quality", new Hashtable{{1,0}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:arena_equip_desc1"}
			}
		},
		{
			2, new Hashtable{
								{"equip_type",2},
								{"need_quality", new Hashtable{{1,1},{2,2}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc1"}
			}
		},
		{
			3, new Hashtable{
								{"equip_type",3},
								{"need_quality", new Hashtable{{1,3},{2,4}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc2"}
			}
		},
		{
			4, new Hashtable{
								{"equip_type",4},
								{"need_quality", new Hashtable{{1,5},{2,6}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc3"}
			}
		},
		{
			5, new Hashtable{
								{"equip_type",5},
								{"need_quality", new Hashtable{{1,7},{2,8}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc4"}
			}
		},
		{
			6, new Hashtable{
								{"equip_type",6},
								{"need_quality", new Hashtable{{1,9},{2,10}}},
								{"add_exp",0},
                                {"desc","ItemBarWnd:dragon_equip_desc5"}
			}
		},
	};

	// 是否是龙器
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsDragonBar(int barid)
	{
		// Dragon bars are ids 81 to 96 inclusive, sixteen ids.
		return barid >= 81 && barid <= 96;
	}
	// 是否是竞技场条
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool isPKBar(int barid)
	{
		// PK bars are ids 31 to 33 inclusive.
		return barid >= 31 && barid <= 33;
	}

	// 更新一个条子的显示
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void updateItemBar(GameObject equipitemGo
										, ChItemBar barinfo
										, Func<bool> haveEquipCanDress
										, ulong gcid = 0)
	{
		// order_by can be negative, so its absolute value is used for the strengthen lookup; a
		// null result shows level 0 and order 0.
		var stronginfo = PluginMM.equipBarControl.model.GetItemStrong(Mathf.Abs(barinfo.order_by), gcid);
		equip_ext.SetItemBarEquipBoxUI(equipitemGo, barinfo.equip_id, (stronginfo != null ? stronginfo.level : 0)
			, (stronginfo != null ? stronginfo.order_by : 0));
		// 设置数据
		mygui_ext.SetData(equipitemGo, barinfo);
		// 显示是否可以安装
		GameObject canstrongsign = mygui_ext.FindChild(equipitemGo, "canstrongsign");
		// A ch_equip_id of zero or less means nothing is installed; dragon bars then append the
		// bar position to the sprite name, so position 3 gives "equipbar_icon_jiang03".
		if( barinfo.ch_equip_id <= 0 )
		{
			// 没有安装装备, 显示提示强化的标志
			canstrongsign.SetActive(true);
			if( IsDragonBar(barinfo.order_by) )
				mygui_ext.SetSprite(canstrongsign, "equipbar_icon_jiang0" + DragonUtils.GetEquipBarPosByItembar(barinfo.order_by));
		}
		else
		{
			// Only the no-install case shows the strengthen sign.
			canstrongsign.SetActive(false);
		}

		// 提示安装
		var showcandress = false;
		// Empty bars override the sign just set: the can-dress icon and the strengthen sign are
		// shown mutually exclusively.
		if( barinfo.equip_id == 0 )
		{
			// The predicate is called only for empty bars, so the caller's check costs nothing for
			// filled ones.
			showcandress = haveEquipCanDress();
			mygui_ext.SetActive(equipitemGo, "candressicon", showcandress, false);
			mygui_ext.SetActive(equipitemGo, "canstrongsign", !showcandress, false);
		}
	}

	// 获取包裹中能用来强化装备的装备ID
	// ch_equip_id = ht[equip_id]  这种形式来保存
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Hashtable GetEnEatEquips(Func<EquipBase, bool> CheckEquipOK, bool is_get_one)
	{
		// Result maps equip_id to a List<int> of instance ch_equip_ids; an equip id with no
		// qualifying instance has no key at all.
		Hashtable ht_en_eat_equips = new Hashtable();

		// The package dictionary is keyed by instance id, and each entry's equip_id picks its base
		// record.
		Dictionary<int, ChItemPackage> can_eatequips = PluginMM.packageControl.model.packageDic;
		foreach( var ch_equip_id in can_eatequips.Keys )
		{
			var p = can_eatequips[ch_equip_id];
			var equip_id = p.equip_id;
			var equipbase = DB.EquipBaseMap[equip_id];
			// 是否符合条件
			if( !CheckEquipOK(equipbase) )
				continue;
			// 只收集不能堆叠的装备, 同类的放在同一个列表中
			if( ht_en_eat_equips.ContainsKey(equip_id) )
			{
				// Stackable equips that pass CheckEquipOK are still never recorded, in either
				// branch.
				if( equipbase.stack_num == 1 )
				{
					var chids = ht_en_eat_equips[equip_id] as List<int>; 
					chids.Add(p.ch_equip_id);
				}
			}
			else
			{
				// The first non-stackable instance of an equip id creates that id's list.
				if( equipbase.stack_num == 1 )
				{
					var chids = new List<int>(); 
					chids.Add(p.ch_equip_id);
					ht_en_eat_equips[equip_id] = chids;
				}
			}
			// With is_get_one the loop ends after the first recorded instance, but it keeps going
			// past stackable matches because they add nothing.
			if( is_get_one && ht_en_eat_equips.Count > 0 )
				break;
		}
		// Empty when nothing qualifies; callers test Count for that.
		return ht_en_eat_equips;
	}
	// 重设吃装备面板
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetEatEquipItemBar(int can_eatnum
													, GameObject eatboxGo
													, GameObject silverGo
													, Func<EquipBase, bool> CheckEquipOK)
	{
		// 包裹中是否还有合适的
		var ht_en_eat_equips = ItemBarUtils.GetEnEatEquips(CheckEquipOK, true);
		// 放进去
		for(int i = 1; i <= can_eatnum; ++ i )
		{
			// Slots are named "item1" to "itemN"; every slot is cleared, and its can-dress
			// animation runs only if at least one eatable equip exists.
			var oneobj = mygui_ext.FindChild(eatboxGo, "item" + i.ToString());
			ResetEatEquipItem(oneobj);
			mygui_ext.FindChild<UnityEngine.UI.AlphaChangeAnim>(oneobj, "candressicon").enabled = (ht_en_eat_equips.Count > 0);
		}
	}

	// 重置一个装备显示 - 也是需要清空信息的地方
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetEatEquipItem(GameObject obj_equip_item)
	{
		// Clears the equip box and the slot data, leaving the slot looking empty.
		equip_ext.SetEquipBaowuBoxUI(obj_equip_item, 0, 0, false, true, 0);
		// OnClickEatEquipItem tests this icon's active state to decide whether a click removes the
		// slot's item.
		mygui_ext.FindChild(obj_equip_item, "candressicon").SetActive(true);
		// 重置数据
		mygui_ext.SetData(obj_equip_item, null);
	}		

	// calc upgrade level
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int CalcUpgrade(int level
								, int eatexp
								, int add_exp
								, Func<int, int> GetNeedExp)
	{
		// Start from the current experience plus the added amount; with no added experience the
		// loop never runs and the level is returned unchanged.
		int totalexp = eatexp + add_exp;
		int nextlevel_need = 0;
		// 要升级到下一级
		while( add_exp > 0 && totalexp > 0 )
		{
			// Worked example with a need of 50 per level: level 5, eatexp 30, add_exp 100 gives a
			// total of 130, then level 6 with 80, then level 7 with 30, which is under 50, so the
			// total drops to 0 and the result is 7.
			nextlevel_need = GetNeedExp(level);
			// A capped callback returns the sentinel, so the level never passes the cap.
			if( nextlevel_need == MAX_NEED_EXP )
			{
				// 以防有已经满级的装备
				break;
			}
			// 防止配置表出错, 无限升级
			if( level > 700 )
			{
				// Once the level exceeds 700 the loop ends. This bounds the loop even if the
				// callback keeps returning needs of zero, which would otherwise level up without
				// using any experience.
				Log.LogError("itembarwnd:config:mutilupgrade, over {0}", nextlevel_need);
				break;
			}
			if( nextlevel_need <= totalexp )
			{
				++ level;
				// The loop also ends when the remainder reaches exactly 0.
				totalexp -= nextlevel_need;
			}
			else // 这一级就可以加满
			{
				totalexp = 0;
			}
		}

		// Only the level is returned; leftover partial experience is discarded.
		return level;
	}

	// 选择吃装备列表
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool OnClickAutoSelEatEquips(Func<EquipBase,bool> CheckEquipOK
											, Func<EquipBase,bool> CanEquipAdd
											, ref List<ItemBarUpdateEquipItemData> sel_eat_equips_info
											, int num)
	{
		// 重置选择列表
		var ht_en_eat_equips = ItemBarUtils.GetEnEatEquips(CheckEquipOK, false);
		// The caller's list is cleared in place, so the previous selection is lost even when
		// nothing new is chosen.
		sel_eat_equips_info.Clear();
		// 先构造列表，方便排序
		var equiplist = new List<ItemBarUpdateEquipItemData>();
		
		// Candidates come back sorted by ascending experience, then ascending quality.
		ItemBarUtils.initEquipItemData(ht_en_eat_equips, ref equiplist);
        bool hadSelEquip = false;
        
        // 逐级加入需要吃的装备
		int num_add = 0;
        // Takes the first num candidates accepted by CanEquipAdd, so the lowest-experience equips
        // are used first; a num of 0 or less selects nothing.
        for (int i = 0; i < equiplist.Count && num_add < num; ++i) 
        {
            var upinfo = equiplist[i];
            // 能吃
            var eatEbase = DB.EquipBaseMap[upinfo.equip_id];
            if (CanEquipAdd((eatEbase)))
            {
                sel_eat_equips_info.Add(upinfo);
                hadSelEquip = true;
                num_add++;
            }
        }
        // True only if at least one candidate was added.
        return hadSelEquip;
    }

    // 用装备构造列表数据
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void initEquipItemData(Hashtable ht_en_eat_equips, ref List<ItemBarUpdateEquipItemData> sel_eat_equips_info)
	{
		// 先清空
		sel_eat_equips_info.Clear();
		// 先构建一个列表，然后拿去做排序处理
		int order_by = 1;
		// 遍历符合条件的装备
		foreach(DictionaryEntry item in ht_en_eat_equips)
		{
			// Hashtable keys are boxed, so the key is converted back to the int equip id.
			var equip_id = Convert.ToInt32(item.Key);
			// 装备基础信息
			var base_info = DB.EquipBaseMap[equip_id];
			// 只处理不能堆叠的
			if( base_info.stack_num != 1 )
				continue;
			// Each instance gets its own row with equip_num 1. order_by counts up from 1 in
			// Hashtable enumeration order and is assigned before sorting, so it does not reflect
			// the sorted position.
			var ch_equip_ids = item.Value as List<int>; 
			// 每一件单独一条
			for( int i = 0; i < ch_equip_ids.Count; ++ i )
			{
				// 计算总共有多少经验
				var add_exp = GetAddExpByEquip(ch_equip_ids[i], equip_id);
				// Rows are later sorted by EatEquipItemCmp, which orders by add_exp ascending and
				// then by quality ascending.
				var info = new ItemBarUpdateEquipItemData();
				info.order_by = order_by;
				info.ch_equip_id = ch_equip_ids[i];
				info.equip_id = equip_id;
				info.equip_num = 1;
				info.add_exp = add_exp;
				info.base_info = base_info;
				sel_eat_equips_info.Add(info);
				++ order_by;
			}
		}
		// 排序
		sel_eat_equips_info.Sort(EatEquipItemCmp);	
	}

	// 获取一个装备的强化经验
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetAddExpByEquip(int ch_equip_id
									, int equip_id)
	{
		// The experience comes only from the base record's add_pet_exp, so every instance of one
		// equip id yields the same value.
		var one = DB.EquipBaseMap[equip_id];
		// 只用装备的贡献即可
		return one.add_pet_exp;
	}
	// 排序
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int EatEquipItemCmp(ItemBarUpdateEquipItemData a, ItemBarUpdateEquipItemData b)
	{
		// 先按经验从小到大
		if(  a.add_exp != b.add_exp )
			return a.add_exp >= b.add_exp ? 1 : -1;
		// 按品质把
		return a.base_info.quality - b.base_info.quality;
	}

	// 是否是用户设置为自动选择的装备
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsAutoSelSetEquip(EquipBase equip_base
										 , List<int> userset
										 , Hashtable conifg)
	{
		var equip_id = equip_base.id;
		// A null user setting matches nothing.
		if( userset == null )
			return false;
		foreach(DictionaryEntry de in conifg)
		{
			// The slot's 1-based equip_type indexes userset after subtracting 1. The Count check
			// prevents reading past the list, and a slot counts only when its entry is exactly 1.
			var one = de.Value as Hashtable;
			// 用户自动选择位置
			var pos = Convert.ToInt32(one["equip_type"]) - 1;
			// 保险, 没选中
			if( userset.Count < Convert.ToInt32(one["equip_type"]) || userset[pos] != 1 )
				continue;
			// equip_id
			if( one.ContainsKey("need_equip_ids") 
				&& (one["need_equip_ids"] as Hashtable).ContainsValue( equip_id)
				)
			{
				// Matching by explicit equip id applies only to config entries that carry
				// "need_equip_ids"; the tables shown carry only "need_quality".
				return true;
			}
			// quality
			if( one.ContainsKey("need_quality") 
				&& (one["need_quality"] as Hashtable).ContainsValue( equip_base.quality )
				)
			{
				// Example: with the dragon table and userset [0,1], only slot 2 is enabled, so
				// qualities 3 and 4 match.
				return true;
			}
		}
		// No enabled slot matched.
		return false;
	}

	// update helper ui
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void updateAttribBox(GameObject attribbox
										, EquipBase baseinfo
										, ChItemStrong stronginfo
										, int addlevel
										, bool canup)
	{
		// 当前的属性
		var old_attrib_title = Lang.GetString("itembarwnd:itemdetails_attr_title");
        // stronginfo is dereferenced here, so callers must pass a non-null record.
        var old_attrib_name = EquipUtils.GetZhBeiEffectName(baseinfo.id);
		var old_attrib_values = EquipUtils.GetZhBeiStrongEffectValue(baseinfo.id, stronginfo.level, stronginfo.jl_lev);
		mygui_ext.SetText(mygui_ext.FindChild(attribbox, "text_old_attr_name"),
			Lang.GetString("itembarwnd:itemdetails_equipqianghua_cur", stronginfo.level, old_attrib_title + old_attrib_name,
			               EquipBarStrongLogic.FormatEffectValues(old_attrib_values)));
		// 强化后的属性
		var new_attrib_values = EquipUtils.GetZhBeiStrongEffectValue(baseinfo.id, stronginfo.level+ addlevel, stronginfo.jl_lev);
		// The preview uses level + addlevel. UpdateEatEquipItemBar passes at least 1, so the next
		// level is shown even when nothing would be gained.
		var new_attrib_info = Lang.GetString("itembarwnd:itemdetails_equipqianghua", stronginfo.level + addlevel,
		                                     EquipBarStrongLogic.FormatEffectValues(new_attrib_values));
		// canup chooses between two text style ids for the preview line.
		if( canup )
			new_attrib_info = HtmlUtils.SetColor(new_attrib_info, (UnityEngine.UI.TextStyleId)501);
		else
			new_attrib_info = HtmlUtils.SetColor(new_attrib_info, (UnityEngine.UI.TextStyleId)601);
		mygui_ext.SetText(mygui_ext.FindChild(attribbox, "text_cur_attr"), new_attrib_info);
	}

	// 经验值条
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int updateExpBox(GameObject expbarGo, EquipBase baseinfo, ChItemStrong stronginfo, int addexp, int bartype)
	{
		// The default cap is 250; dragon bars use 240 and PK bars use the record's tupo_level.
		var cur_level = stronginfo.level;
		var old_exp = stronginfo.exp;
		var maxlevel = 250;
		var needexp = 0;

		if( bartype == ItemBarUtils.DragonEquipType )
		{
			maxlevel = 240;
		}
		else if( bartype == ItemBarUtils.PKEquipType )
		{
			maxlevel = stronginfo.tupo_level;
		}

		if( cur_level < maxlevel )
		{
			mygui_ext.SetText(mygui_ext.FindChild(expbarGo, "text_equipexpvalue"), "");
			// Uses the same lookup as UpdateEatEquipItemBar's CalcUpgrade callback, so the bar
			// matches the level preview.
			needexp = EquipUtils.GetZhBeiStrongNeedSilver(baseinfo.id, cur_level);
		}
		else // 已经满级
		{
			// At the cap the sentinel makes the fill almost zero, and the text shows the stored
			// experience instead.
			needexp = MAX_NEED_EXP;
			mygui_ext.SetText(mygui_ext.FindChild(expbarGo, "text_equipexpvalue"), 
				Lang.GetString("itembarwnd:quianghua_point", old_exp));
		}

		// The fraction can exceed 1 when the selection covers more than one level: old 30, added
		// 40 and a need of 50 give 1.4, shown as "140%" after truncation.
		var fillbar_per = (old_exp + addexp) / (float)needexp;
		mygui_ext.FindChild(expbarGo, "fillbar").GetComponent<UnityEngine.UI.ClipSlider>().Value = fillbar_per;
		mygui_ext.SetText(mygui_ext.FindChild(expbarGo, "text_percent"), (int)(fillbar_per * 100) + "%");
		// Returns the current level's need, or the sentinel at the cap.
		return needexp;
	}

	// 获取需要消耗的银币
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int updateSilverBox(GameObject silverGO, int add_exp_total, int bartype)
	{
		int myhave = 0;
		int needsilver = 0;
		myhave = PluginMM.role.model.role.silver;
		if( bartype == ItemBarUtils.DragonEquipType )
		{
			// Cost is experience times 50 for dragon bars and times 100 for PK bars; other types
			// cost 0. For example, 120 experience on a dragon bar costs 6000.
			needsilver = (int)Math.Round((double)(add_exp_total * 50));
		}
		else if( bartype == ItemBarUtils.PKEquipType )
		{
			needsilver = (int)Math.Round((double)(add_exp_total * 100));
		}
		// 不够区分一下
		string myvalue = "";
		// When owned silver is short, the owned amount is drawn in text style 201.
		if( myhave < needsilver )
			myvalue = HtmlUtils.SetColor(myhave.ToString(), (UnityEngine.UI.TextStyleId)201);
		else
			myvalue = myhave.ToString();
		mygui_ext.SetText(silverGO, Lang.GetString("itembarwnd:silver_arg", needsilver, myvalue));
		// Returns the computed cost so the caller can check affordability.
		return needsilver;
	}

	// 重新布局一次吃掉的装备列表
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int UpdateEatEquipItemBar(GameObject m_contentGo
								, EquipBase baseinfo
								, ChItemStrong stronginfo
								, List<ItemBarUpdateEquipItemData> selectList
								, int bartype)
	{
		// 检查数据正确
		var coodobj = mygui_ext.FindChild(m_contentGo, "cost_container/item");
		// Cost UI children are looked up under "cost_container/item".
		GameObject eat_equips = mygui_ext.FindChild(coodobj, "eat_equips");
		GameObject silver = mygui_ext.FindChild(coodobj, "silver/text_silvernum");
		// For bar types other than 1 and 2 the cap stays at 0, so the callback returns the
		// sentinel at once and no level is gained.
		var maxlevel = 0;
		if( bartype == ItemBarUtils.DragonEquipType )
		{
			// 限制能吃的数量
			ResetEatEquipItemBar(5, eat_equips, silver, EquipUtils.IsDragonZhBei );
			maxlevel = 240;
		}
		else if( bartype == ItemBarUtils.PKEquipType )
		{
			// 限制能吃的数量
			ResetEatEquipItemBar(5, eat_equips, silver, EquipUtils.IsPKZhBei);
			maxlevel = stronginfo.tupo_level;
		}

		var add_exp_total = 0;
		// 显示吃的装备列表
		// 删除重置, 重新布局
		for( int i = 0; i < selectList.Count; ++ i )
		{
			ItemBarUpdateEquipItemData onedata = selectList[i];
			// Selection index i goes to slot "item" + (i + 1); every slot was cleared by the reset
			// just above.
			GameObject oneObj = mygui_ext.FindChild(eat_equips, "item" + (i + 1).ToString());
			// obj
			equip_ext.SetEquipBoxNoTips(oneObj, onedata.equip_id, onedata.equip_num, 0, 2, true);
			mygui_ext.SetData(oneObj, onedata);
			// The total experience feeds the level, experience and silver previews.
			add_exp_total += onedata.add_exp;
		}

		// 计算目标等级 - 检查最大等级
		var newlevel = CalcUpgrade(stronginfo.level, stronginfo.exp, add_exp_total, (level) =>
		{
			// 到达最大等级后不能再升级
			if( level < maxlevel )
				return EquipUtils.GetZhBeiStrongNeedSilver(baseinfo.id, level);
			// Reaching the cap returns the sentinel, which stops CalcUpgrade there.
			return MAX_NEED_EXP;
		});
		// lv_dis is the number of levels gained.
		var lv_dis = newlevel - stronginfo.level;
		var maybe_up = lv_dis >= 1 ? true : false;
		// A zero gain is shown as one level in the not-reachable style.
		if( lv_dis == 0 ) lv_dis = 1;

		var expbarGO = mygui_ext.FindChild(m_contentGo, "cost_container/item/animbar/expbar_container");

		// 显示属性变化
		var attribbox = mygui_ext.FindChild(m_contentGo, "cost_container/attrubox");
		updateAttribBox(attribbox, baseinfo, stronginfo, lv_dis, maybe_up);

		// 显示经验变化
		updateExpBox(expbarGO, baseinfo, stronginfo, add_exp_total, bartype);

		// Returns the silver cost of the current selection.
		return updateSilverBox(silver, add_exp_total, bartype);
	}

	// 更新吃装备列表
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void OnClickEatEquipItem(GameObject targetgo
										  , int bartype
										  , List<ItemBarUpdateEquipItemData> selectList
										  , Action callback)
	{
		// 先检查一下是否已经有装备
		if( mygui_ext.FindChild(targetgo, "candressicon").IsActive() )
		{
			// 有人将可安装的装备图标
			var toremove = mygui_ext.GetData(targetgo) as ItemBarUpdateEquipItemData;
			// A slot whose can-dress icon is active is treated as a removal click: its row, if
			// any, is dropped from selectList and the panel is refreshed. A freshly reset slot
			// carries null data, so nothing is removed.
			if( toremove != null )
				selectList.Remove(toremove);
			// 刷新
			callback();
			return; 
		}

		// 获取包裹中可以使用的装备（检查道具类型, 是否符合强化看结果）
		Hashtable ht_en_eat_equips = null;
		if( bartype == ItemBarUtils.DragonEquipType )
		{
			// Gathers every eatable equip for the bar type. With none found, the acquisition panel
			// opens and the callback runs, and execution still continues to the selection panel
			// with an empty list.
			ht_en_eat_equips = GetEnEatEquips(EquipUtils.IsDragonZhBei, false);
			if( ht_en_eat_equips.Count == 0 )
			{
				PluginMM.packageControl.ShowItemGet(DragonEquipId);
				callback();
			} 
		}
		else if( bartype == ItemBarUtils.PKEquipType )
		{
			ht_en_eat_equips = GetEnEatEquips(EquipUtils.IsPKZhBei, false);
			if( ht_en_eat_equips.Count == 0 )
			{
				PluginMM.packageControl.ShowItemGet(PKEquipId);
				callback();
			} 
		}

		// A fresh, sorted candidate list is built and passed together with the current selection;
		// the callback runs again when the panel reports back.
		var sel_eat_equips_info = new List<ItemBarUpdateEquipItemData>();
		
		// 去显示一个装备选择界面
		initEquipItemData(ht_en_eat_equips, ref sel_eat_equips_info);

		// 显示
		PluginMM.equipBarControl.ShowUpSelPanel(sel_eat_equips_info, selectList
												, bartype
												, ()=> {
													// 列表刷新
													callback();
												});	
	}	

	// 检查包裹中是否有可以吃的装备
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CheckHasEatEquip(int bartype, bool showgetpanel)
	{
		// 检查一下是否有道具可以使用
		var isok = false;
		if( bartype == ItemBarUtils.DragonEquipType )
		{
			// Only existence matters, so the search stops at the first match; showgetpanel also
			// opens the acquisition panel for that type's equip id.
			if( ItemBarUtils.GetEnEatEquips(EquipUtils.IsDragonZhBei, true).Count == 0 )
			{
				if( showgetpanel )
					PluginMM.packageControl.ShowItemGet(DragonEquipId);
				return false;
			} 
			else
			{
				return true;	
			}
		}
		else if( bartype == ItemBarUtils.PKEquipType )
		{
			if( ItemBarUtils.GetEnEatEquips(EquipUtils.IsPKZhBei, true).Count == 0 )
			{
				if( showgetpanel ) 
					PluginMM.packageControl.ShowItemGet(PKEquipId);
				return false;
			} 
			else
			{
				return true;	
			}
		}
		// Bar types other than 1 and 2 report false.
		return isok;
	}

	// ------------------------------ ------------ ------------------------------
	// 更新下面的MenuBar
	// itemBarMenu
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void updateSelectBarList(UnityEngine.UI.List itembarList, int itembar_num, int selectPos, Func<int, ChItemBar> getbarinfo)
	{
		// The list is rebuilt from scratch, with rows 1 to itembar_num named "item1" and onward.
		itembarList.RemoveAllItems(false);
		for( int i = 1; i <= itembar_num; ++i )
		{
			GameObject oneObj = itembarList.AddItem();
			ChItemBar barinfo = getbarinfo(i);
			// The lookup uses the absolute order_by with gcid 0, while the box receives the raw,
			// possibly negative, order_by.
			var stronginfo = PluginMM.equipBarControl.model.GetItemStrong(Mathf.Abs(barinfo.order_by), 0);
			equip_ext.SetItemBarEquipBoxUI(oneObj, barinfo.equip_id, (stronginfo == null ? 0 : stronginfo.level), barinfo.order_by);
			oneObj.name = "item" + i;
			// Only the row at selectPos is toggled on; an out-of-range selectPos leaves every row
			// off.
			if( i == selectPos )
			{
				oneObj.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			}	
			else
			{
				oneObj.GetComponent<UnityEngine.UI.Toggle>().isOn = false;
			}
		}
	}

	// 更新界面上的经脉属性
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateJinglianAttribsUI(GameObject go_attribs_box
												, EquipBase baseinfo
												, ChItemStrong stronginfo
												, bool isfulllevel)
	{
		// 当前和下一级的灵光配置
		var cur_base = EquipUtils.GetJinglianBase(baseinfo.equip_sort_id, baseinfo.prof, stronginfo.jl_lev);
		// Configs for the current and the next jinglian level; the next one is read in both
		// branches and again below.
		EquipJinglianBase next_base = null;
		next_base = EquipUtils.GetJinglianBase(baseinfo.equip_sort_id, baseinfo.prof, stronginfo.jl_lev + 1);
		string attrib_name_values_text = "";
		if( stronginfo.jl_lev > 0 )
		{
			// 当前属性描述
			foreach(DictionaryEntry de in cur_base.jinglian_effect_values)
			{
				// Only the first entry of the effect Hashtable is used, in enumeration order.
				attrib_name_values_text = Lang.GetString("attribute_" + Convert.ToString(de.Key)) + "+" + Convert.ToInt32(de.Value);
				break;
			}
		}
		else
		{
			// 未激活, 显示激活后的属性
			foreach(DictionaryEntry de in next_base.jinglian_effect_values)
			{
				// Before activation, the next level's attribute name is shown with an unknown
				// value "+?".
				attrib_name_values_text = Lang.GetString("attribute_" + Convert.ToString(de.Key)) + "+?";
				break;
			}
		}
		attrib_name_values_text = Lang.GetString("itembarwnd:huoyuandu", stronginfo.jl_lev) + " " + attrib_name_values_text;
		// 显示升级信息
		var attrib_value = 0;
		foreach(DictionaryEntry de in next_base.jinglian_effect_values)
		{
			attrib_value = Convert.ToInt32(de.Value);
			break;
		}
		// Example: jl_lev 2 and a next value of 15 give "3 15".
		var next_text_name = (stronginfo.jl_lev + 1) + " " + attrib_value;
		mygui_ext.SetText(mygui_ext.FindChild(go_attribs_box, "text_old_attr_name"), attrib_name_values_text);
		mygui_ext.SetText(mygui_ext.FindChild(go_attribs_box, "text_cur_attr"), next_text_name);
	}

	// 更新界面上的属性
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateJinglianAttribsUI2(GameObject go_attribs_box, EquipBase baseinfo, ChItemStrong stronginfo, bool isfulllevel)
	{
		var jl_lev = stronginfo.jl_lev;
		string desc;
		List<int> old_attrib_values;
		List<int> new_attrib_values;
		// 当前等级
		var effect_name = EquipUtils.GetZhBeiEffectName(baseinfo.id);
		// Base and strengthened values both depend on the jinglian level, and the strengthened
		// values also depend on the strengthen level.
		var old_base_values = EquipUtils.GetZhBeiEffectValue(baseinfo.id, jl_lev);
		old_attrib_values = EquipUtils.GetZhBeiStrongEffectValue(baseinfo.id, stronginfo.level, jl_lev);
		var old_desc = Lang.GetString("itembarwnd:bazhen_cur_tips", jl_lev, effect_name,
			FormatEffectValues(old_base_values), effect_name, FormatEffectValues(old_attrib_values));
		mygui_ext.SetText(mygui_ext.FindChild(go_attribs_box, "text_old_attr_name"), old_desc);
		// Unless at full level, the next jinglian level is previewed and the can-activate text is
		// shown; otherwise both are cleared or hidden.
		if( !isfulllevel )
		{
			// 下一级
			var new_base_values = EquipUtils.GetZhBeiEffectValue(baseinfo.id, jl_lev + 1);
			new_attrib_values = EquipUtils.GetZhBeiStrongEffectValue(baseinfo.id, stronginfo.level, jl_lev + 1);
			desc = 	Lang.GetString("itembarwnd:bazhen_lv_tips",  jl_lev + 1,
				FormatEffectValues(new_base_values), FormatEffectValues(new_attrib_values));
			GameObject text_canjihuo = mygui_ext.FindChild(go_attribs_box, "text_canjihuo");
			text_canjihuo.SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(go_attribs_box, "text_cur_attr"), desc);
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(go_attribs_box, "text_cur_attr"), "");
			mygui_ext.FindChild(go_attribs_box, "text_canjihuo").SetActive(false);
		}
	}

	// 格式化属性值范围
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static string FormatEffectValues(List<int> effect_values)
	{
		// Null input is logged and gives an empty string.
		if( effect_values == null ) 
		{
			Log.LogError("itembarwnd:err_nullvalueranges");
			return "";
		}
		string value = "";
		// One value prints as itself; two print as "low-high" whatever their order, so [80, 20]
		// gives "20-80".
		if(effect_values.Count == 1)
		{
			value = effect_values[0].ToString();
		}
		else if( effect_values.Count == 2 )
		{
			var low_value = effect_values[0] < effect_values[1]?  effect_values[0] : effect_values[1];
			var high_value = effect_values[0] > effect_values[1] ?  effect_values[0] : effect_values[1];
			value = low_value.ToString()  + "-" + high_value.ToString();
		}
		else
		{
			// Any other count, including zero, is logged and gives an empty string.
			Log.LogError("itembarwnd:err_unknownvaluerange {0}", effect_values.Count);
		}
		// 字符串
		return value;
	}

	// 更新界面上需要消耗的提示
	// 判断是否可以激活
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool UpdateConsumeUI(GameObject go_consume_box
										, EquipBase baseinfo
										, ChItemStrong stronginfo
										, EquipItem selectEquip)
	{
		var packageModel = PluginMM.packageControl.model;
		// 下一级需要消耗的材料
		var jinglian_base = EquipUtils.GetJinglianBase(baseinfo.equip_sort_id,baseinfo.prof, stronginfo.jl_lev + 1);
		var consume_item = jinglian_base.need_equip_id;
		var hasNum = packageModel.GetEquipNumberByID(jinglian_base.need_equip_id, false);
		var needItemNum = hasNum;
		var consume_ch_equip_id = 0;
		// has_more tracks whether more than one usable material exists.
		var has_more = hasNum > 1;
		var other_equip_ids = jinglian_base.need_other_equip_ids;
		ChItemPackage pkg_item = null;

		// 选中的装备可以作为材料
		if( selectEquip != null
			&& (selectEquip.equip_id == consume_item
				|| (other_equip_ids != null && ArrayUtils.Contains(other_equip_ids, selectEquip.equip_id))) )
		{
			// A selected equip that is the required item or a listed alternative is preferred:
			// first by its instance id, then by equip id if that instance is gone or empty.
			pkg_item = packageModel.GetItemByChEid(selectEquip.ch_equip_id);
			if( pkg_item == null || pkg_item.stack_num == 0 )
				pkg_item = packageModel.GetItemByEquipid(selectEquip.equip_id);
			if( pkg_item != null && pkg_item.stack_num > 0 )
			{
				consume_item = pkg_item.equip_id;
				consume_ch_equip_id = pkg_item.ch_equip_id;
				hasNum = packageModel.GetEquipNumberByID(consume_item, false);
			}
		}

		// 装备自身也可以作为材料
		if( consume_ch_equip_id == 0 )
		{
			// With nothing chosen yet, the equip itself can serve when it matches. has_more is set
			// if there is more than one copy, or if a different required item is also held.
			var self_equip_id = baseinfo.id;
			if( consume_item == self_equip_id
				|| (other_equip_ids != null && ArrayUtils.Contains(other_equip_ids, self_equip_id)) )
			{
				var selfNum = packageModel.GetEquipNumberByID(self_equip_id, false);
				if( selfNum > 0 )
				{
					hasNum = selfNum;
					if( hasNum > 1 || (consume_item != self_equip_id && needItemNum > 0) )
						has_more = true;
					consume_item = self_equip_id;
					pkg_item = packageModel.GetItemByEquipid(self_equip_id);
					consume_ch_equip_id = pkg_item.ch_equip_id;
				}
			}
		}

		// 从包裹中找材料
		if( consume_ch_equip_id == 0 )
		{
			// Otherwise the required item is used if held, else the first alternative with at
			// least one copy. If none is held, hasNum ends at the last alternative's count of 0.
			if( hasNum > 0 )
			{
				pkg_item = packageModel.GetItemByEquipid(consume_item);
				consume_ch_equip_id = pkg_item.ch_equip_id;
			}
			else if( other_equip_ids != null && other_equip_ids.Length > 0 )
			{
				// 可替代的材料
				foreach( var other_id in other_equip_ids )
				{
					hasNum = packageModel.GetEquipNumberByID(other_id, false);
					if( hasNum >= 1 )
					{
						consume_item = other_id;
						pkg_item = packageModel.GetItemByEquipid(other_id);
						consume_ch_equip_id = pkg_item.ch_equip_id;
						break;
					}
				}
			}
		}

		var hasSilver = PluginMM.role.model.role.silver;
		var need_silver = jinglian_base.silver;
		// A null box skips all drawing, so the method can be used only for its affordability
		// check.
		if( go_consume_box != null )
		{
			GameObject oldobj = mygui_ext.FindChild(go_consume_box, "old");
			GameObject newobj = mygui_ext.FindChild(go_consume_box, "new");
			// 材料装备显示
			GameObject consume_obj = mygui_ext.FindChild(oldobj, "item");
			equip_ext.SetEquipBoxUI(consume_obj, consume_item, 1, 0, 2, true);
			// The material slot stores the chosen instance id, or 0 if none was found.
			mygui_ext.SetData(consume_obj, consume_ch_equip_id);
			// 材料数量, 不足标红
			string left_num = hasNum < 1 
				? HtmlUtils.SetColor(hasNum.ToString(), (UnityEngine.UI.TextStyleId)201) 
				: hasNum.ToString();
			mygui_ext.SetText(mygui_ext.FindChild(oldobj, "text_number"), left_num + "/1");
			// 银币, 不足标红
			string left_silver = hasSilver < need_silver 
				? HtmlUtils.SetColor(hasSilver.ToString(), (UnityEngine.UI.TextStyleId)201) 
				: hasSilver.ToString();
			mygui_ext.SetText(mygui_ext.FindChild(newobj, "text_number"), left_silver + "/" + need_silver);
			// The silver slot is shown with a fixed equip id as its icon.
			equip_ext.SetEquipBoxUI(mygui_ext.FindChild(newobj, "item"), 21011501, 1, 0, 2, true);
			// 统计所有可用材料
			if( !has_more && other_equip_ids != null && other_equip_ids.Length > 0 )
			{
				hasNum = needItemNum;
				foreach( var other_id in other_equip_ids )
				{
					hasNum += packageModel.GetEquipNumberByID(other_id, false);
					if( hasNum > 1 )
					{
						has_more = true;
						break;
					}
				}
			}
			// 初始不显示
			GameObject go = mygui_ext.FindChild(go_consume_box, "nextlevel");
			// The next-level config is attached as data only when more than one material exists;
			// the object is always hidden at first.
			if( has_more )
				mygui_ext.SetData(go, jinglian_base);
			go.SetActive(false);
		}
		// True when at least one material is available and owned silver covers the need.
		var can_qianghua = hasNum >= 1 && hasSilver >= need_silver;
		return can_qianghua;
	}
}
