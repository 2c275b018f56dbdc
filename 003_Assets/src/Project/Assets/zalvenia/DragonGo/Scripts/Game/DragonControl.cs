/*
 * Opens the dragon feature's panels and computes the red-dot hints on the dragon main panel.
 * OnAppInit subscribes CheckRedDot to dragon-model and package updates, so the hints are rebuilt
 * whenever either changes. CheckRedDot walks every entry of DB.DragonBaseList and folds several
 * per-dragon checks into four booleans: activation items, equipment bars, level-up, star-up and
 * skill quality. CanUpdateLevel and CanUpStar run the same checks in order: the dragon is owned,
 * it is below the cap for its effect_type, there is enough silver, and IsItemFull confirms every
 * required item count.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using entity;

public class DragonControl: Control
{
	//升星需要的龙等级
	public const int UpStarMinLevel = 10;

	public DragonModel model;

	DragonMainPanel m_mainpanl;
	public DragonMainEquipPanel dragon_equippanel;

	//初始化游戏数据
	public override void OnAppInit()
	{
		model.EventDragonUpdate += CheckRedDot;
		PluginMM.packageControl.model.OnPackageUpdate += CheckRedDot;
		m_mainpanl = new DragonMainPanel();
	}

	public void ShowMainpanel(string selectpageid = "base")
	{
		// A request made while the show tween is playing is dropped, so the page selection is not
		// changed mid-animation.
		if(m_mainpanl != null && m_mainpanl.ShowTweenPlaying)
			return;

		// The static page id is set before ShowPanel so the panel can read it when it opens.
		DragonMainPanel.SelectPageid = selectpageid;
		if(null == m_mainpanl)
			m_mainpanl = new DragonMainPanel();
		ShowPanel(ref m_mainpanl, true);
	}

	public void ShowDragonEquip(ChItemBar iteminfo, string selectpageid = "shenji"){
		if(null == dragon_equippanel)
			dragon_equippanel = new DragonMainEquipPanel();

		dragon_equippanel.SelectPageId = selectpageid; 
		if(null != dragon_equippanel){
			// A null iteminfo keeps whatever bar was selected before.
			if(null != iteminfo)
				dragon_equippanel.selectBar = iteminfo;
		}
		ShowPanel(ref dragon_equippanel, true);
	}
	//龙界面小红点提示
	void CheckRedDot()
	{
		// Flag 1 is set by an unowned dragon with enough activation items or by an owned dragon
		// with an equipment-bar hint. Flag 2 means some dragon can level up, flag 3 that some
		// dragon can star up, and flag 4 that an owned, unactivated dragon has four best skills.
		bool isHaveFlag = false;
		bool isHaveFlag2 = false;
		bool isHaveFlag3 = false;
		bool isHaveFlag4 = false;

		if(PluginMM.func_open.IsFuncOpen(159))
		{
			//是否有龙达到升星等级
			bool canUpStarLevel = false;
			// This pre-pass stops at the first owned dragon at or above UpStarMinLevel.
			foreach(var item in DB.DragonBaseList)
			{
				ChDragon dragonInfo = PluginMM.dragon.model.GetChDragon(item.id);
				if(null != dragonInfo && dragonInfo.level >= UpStarMinLevel)
				{
					canUpStarLevel = true;
					break;
				}
			}

			foreach(var item in DB.DragonBaseList)
			{
				ChDragon itemInfo = model.GetChDragon(item.id);
				// The !isHaveFlag guards skip further checks once a hint is already found.
				if(null == itemInfo && !isHaveFlag)
				{
					int need_num = item.jihuo_need_equip_num;
					int itemnum = PluginMM.packageControl.model.GetEquipNumberByID(item.jihuo_need_equip_id, false);
					if(itemnum >= need_num)
						isHaveFlag = true;
				}

				if(null != itemInfo && !isHaveFlag)
					isHaveFlag = HaveDragonEquipRedFlag(itemInfo.id);

				if(!isHaveFlag2 && CanUpdateLevel(item.id))
					isHaveFlag2 = true;

				if(!isHaveFlag3 && canUpStarLevel && CanUpStar(item.id))
					isHaveFlag3 = true;

				if(null == itemInfo)
					continue;

				bool isAllBest = true;
				List<ChDragonSkill> skills = itemInfo.skills;
				// Skill slots 1 to 4 are all checked. With two skills, slots 3 and 4 fail the
				// Count check, so isAllBest ends up false.
				for(int index = 1; index <= 4; index++){
					if(null == skills || skills.Count < index){
						isAllBest = false;
						continue;
					}

					var curItem = itemInfo.skills[index - 1];
					var skillbase = DB.DragonSkillMap[curItem.id];
					if(skillbase.is_best != 1)
						isAllBest = false;
				}

				if(isAllBest && itemInfo.jihuo != 1)
					isHaveFlag4 = true;
			}
		}
		// All four flags are pushed even when false, so stale hints are cleared; when function 159
		// is closed they are all false.
		DragonMainPanel.AddLeftFlags("LeftFlags1", isHaveFlag);
		DragonMainPanel.AddLeftFlags("LeftFlags2", isHaveFlag2);
		DragonMainPanel.AddLeftFlags("LeftFlags3", isHaveFlag3);
		DragonMainPanel.AddLeftFlags("LeftFlags4", isHaveFlag4);
	}

	//是否能升级
	public bool CanUpdateLevel(int dragon_id)
	{
		bool flag = false;
		DragonBase baseinfo = DB.DragonBaseMap[dragon_id];

		ChDragon chinfo = model.GetChDragon(baseinfo.id);
		if(null == chinfo)
			return false;

		bool isHas = false;
		int maxlevel = model.GetMaxLevel(baseinfo.effect_type);
		isHas = chinfo.level >= maxlevel;
		if(isHas)
			return false;
		// The cost comes from the next level's row: a dragon at level 5 reads row 6.
		DragonUpgradeBase dragonupgradebase = DB.DragonUpgradeDict[baseinfo.effect_type][chinfo.level + 1];
		int needsilver = dragonupgradebase.need_silver;
		isHas = PluginMM.role.model.role.silver < needsilver;
		if(isHas)
			return false;

		// Level-up is only reported when every required item is held in sufficient number.
		isHas = IsItemFull(dragonupgradebase.need_equips);
		if(isHas)
			flag = true;

		return flag;

	}

	public bool HaveDragonEquipRedFlag(int dragon_id){
		bool isHaveEquipFlag = false;
		int index = 1;
		ChItemBar barinfo;
		bool walflag = PluginMM.func_open.IsFuncOpen(293);
		if(!walflag)
			return isHaveEquipFlag;
		// Equipment slots 1 to 4 are checked in turn, stopping at the first slot with a hint.
		while(index <= 4){
			barinfo = PluginMM.equipBarControl.model.GetDragonItemBar(dragon_id, index);
			if(DragonEquipBarItemRedFlag(barinfo)){
				isHaveEquipFlag = true;
				break;
			}
			index++;
		}
		return isHaveEquipFlag;
	}

	//龙装备小红点
	public bool DragonEquipBarItemRedFlag(ChItemBar barinfo){
		bool isHaveEquipFlag = false;
		int sortid;
		EquipBase itembase;
		ChItemStrong stronginfo;
		if(null == barinfo)
			return isHaveEquipFlag;
		sortid = DragonUtils.GetItemSortidByOrderby(barinfo.order_by);
		// An empty bar (ch_equip_id 0) is compared against quality 0, so any suitable equipment
		// counts as better.
		if(null == barinfo || barinfo.ch_equip_id == 0){
			isHaveEquipFlag = DragonUtils.IsHasBetterDragonEquipExe(sortid, 0);
		}else{
			itembase = DB.EquipBaseMap[barinfo.equip_id];
			isHaveEquipFlag = DragonUtils.IsHasBetterDragonEquipExe(sortid, itembase.quality);
			// When no better equipment exists, refining is checked next, then feeding upgrades.
			if(!isHaveEquipFlag){
				stronginfo = PluginMM.equipBarControl.model.chItemStrongDic[barinfo.order_by];
				isHaveEquipFlag = DragonEquipBarJinlian(stronginfo, itembase);
			}
			if(!isHaveEquipFlag)
				isHaveEquipFlag = DragonEquipBarUpdate();
		}
		return isHaveEquipFlag;
	}

	public bool DragonEquipBarUpdate(){
		bool equips_red_flag = false;
		List<ItemBarUpdateEquipItemData> selEquipList = null;
		// This check does not depend on the bar; it only asks whether feedable equipment exists
		// and whether auto-selection picks any.
		bool hasHighItem = ItemBarUtils.CheckHasEatEquip(1, false);
		equips_red_flag = false;
		if(hasHighItem) {
			selEquipList = new List<ItemBarUpdateEquipItemData>();
			ItemBarUtils.OnClickAutoSelEatEquips(EquipUtils.IsDragonZhBei, (EquipBase equipbase) => {
				return ItemBarUtils.IsAutoSelSetEquip(equipbase, PluginMM.system.model.sys_config.dragon_equip_set, ItemBarUtils.dragonConfigList);
			}, ref selEquipList, 5);
			equips_red_flag = selEquipList.Count > 0;
		}
		return equips_red_flag;
	}
	//是否能够进炼
	public bool DragonEquipBarJinlian(ChItemStrong stronginfo, EquipBase baseinfo){
		bool equips_red_flag = false;
		// Because && short-circuits, UpdateConsumeUI is only called when the refine level is below
		// the quality's cap and quality is at least 3.
		equips_red_flag = (stronginfo.jl_lev < DragonUtils.GetJinglianMaxLev(baseinfo.quality));
		equips_red_flag = (equips_red_flag && (baseinfo.quality >= 3));
		equips_red_flag = (equips_red_flag && ItemBarUtils.UpdateConsumeUI(null, baseinfo, stronginfo, null));
		return equips_red_flag;
	}

	public bool CanUpStar(int dragon_id)
	{
		bool flag = false;
		DragonBase baseinfo = DB.DragonBaseMap[dragon_id];

		ChDragon chinfo = model.GetChDragon(baseinfo.id);
		if(null == chinfo)
			return false;

		bool isHas = false;
		int maxstar = model.GetMaxStar(baseinfo.effect_type);
		isHas = chinfo.star >= maxstar;
		if(isHas)
			return false;

		// The next star's row is used, as in CanUpdateLevel.
		DragonUpStarBase dragonupstarbase = DB.DragonUpStarDict[baseinfo.effect_type][chinfo.star + 1];
		int needsilver = dragonupstarbase.need_silver;
		isHas = PluginMM.role.model.role.silver < needsilver;
		if(isHas)
			return false;

		isHas = IsItemFull(dragonupstarbase.need_equips);
		if(isHas)
			flag = true;

		return flag;

	}
		
	bool IsItemFull(Hashtable needitems)
	{
		// The table maps item id to required count. An empty table returns true, and the first
		// shortfall returns false.
		IDictionaryEnumerator enumerator = needitems.GetEnumerator();
		while (enumerator.MoveNext())
		{
			DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
			int key = Convert.ToInt32(entry.Key);
			int num = Convert.ToInt32(entry.Value);
			if(PluginMM.packageControl.model.GetEquipNumberByID(key, false) < num)
				return false;
		}
		return true;
	}
}
