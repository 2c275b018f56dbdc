/*
 * Decides whether any PK item bar is ready for a tupo step, but only once function 312 is open.
 * pkHaveredFlag walks the PK item bars, looks up each bar's EquipBase and ChItemStrong, and passes
 * them to CanEquipTupo. CanEquipup is a separate check for equipment that can be eaten while the
 * level is below tupo_level.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;

public class PkEquipControl : Control
{
	public PkEquipModel model;

	public override void OnAppInit()
	{
	}

	public bool pkHaveredFlag()
	{
		if (!PluginMM.func_open.IsFuncOpen(312))
		{
			return false;
		}
		// Returns true at the first bar that qualifies. A bar whose order_by has no
		// chItemStrongDic entry throws KeyNotFoundException.
		List<ChItemBar> pkItembars = PluginMM.equipBarControl.model.GetPkItembars();
		for (int i = 0; i < pkItembars.Count; i++)
		{
			Dictionary<int, ChItemStrong> chItemStrongDic = PluginMM.equipBarControl.model.chItemStrongDic;
			int equipBaseID = pkItembars[i].equip_id;
			EquipBase equipBase = DB.EquipBaseMap[equipBaseID];
			ChItemStrong chItemStrong = chItemStrongDic[pkItembars[i].order_by];
			if (CanEquipTupo(pkItembars[i], chItemStrong, equipBase))
			{
				return true;
			}
		}
		return false;
	}

	public bool CanEquipTupo(ChItemBar barinfo, ChItemStrong item_strong, EquipBase baseinfo)
	{
		if (item_strong.level == 0)
		{
			return false;
		}
		// Level must have reached tupo_level. For example, level 20 with tupo_level 20 passes,
		// while level 19 returns false.
		if (item_strong.level < item_strong.tupo_level)
		{
			return false;
		}
		PkEquipTupo nextTupoInfo = DB.PkEquipTupoList.Find((PkEquipTupo x) => x.equip_sort_id == baseinfo.equip_sort_id && x.level == item_strong.tupo_level);
		// A missing PkEquipTupo row, or one with next_level 0, ends the check with false.
		if (nextTupoInfo == null || nextTupoInfo.next_level == 0)
		{
			return false;
		}
		// Each need_equips entry is an ArrayList of equip id and count. One entry with enough
		// copies in the package is enough to return true.
		for (int i = 0; i < nextTupoInfo.need_equips.Count; i++)
		{
			ArrayList eqiup_info = (ArrayList)nextTupoInfo.need_equips[i];
			int eqiup_id = (int)eqiup_info[0];
			int num = (int)eqiup_info[1];
			int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(eqiup_id, false);
			if (equipNumberByID >= num)
			{
				return true;
			}
		}
		return false;
	}

	public bool CanEquipup(ChItemBar barinfo, ChItemStrong item_strong, EquipBase baseinfo)
	{
		bool resultB;
		// This is the reverse of CanEquipTupo's level gate: equipment to eat is only looked for
		// below tupo_level.
		if (item_strong.level < item_strong.tupo_level)
		{
			Hashtable hashtable = ItemBarUtils.GetEnEatEquips((EquipBase el) => EquipUtils.IsPKZhBei(el), true);
			if (hashtable.Count != 0)
			{
				resultB = true;
			}
			else
			{
				resultB = false;
			}
		}
		else
		{
			resultB = false;
		}
		return resultB;
	}
}
