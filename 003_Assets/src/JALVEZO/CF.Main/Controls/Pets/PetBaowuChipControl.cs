/// <summary>
/// 宠物宝物碎片界面控件
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the pet treasure chip screens: it opens, reuses and hides the main, rob and robbed-log
/// panels, and checks whether the owned chips cover an equip's recipe. It also keeps the up_flag of
/// the daily treasure-rob activity current. Two paths write that flag: red-flag updates read key 5,
/// and chip-data updates rerun CheckUpgradeFlag, so whichever runs last wins. OnAppInit uses model,
/// so model must be set before it runs.
/// </summary>
internal class PetBaowuChipControl:Control
{
	public static List<int> BAOWU_CHIP_SORT_IDS;
	public PetBaowuChipModel model;
	private PetBaowuChipMainPanel _view;
	private DuobaoMainPanel _qiangduoView;
	private BaowuBeiqiangLogPanel _beiqiangLogView;

	public override void OnAppInit()
	{
		base.OnAppInit();
		PluginMM.redflag.model.RedFlagUpdateEvent += this.HandleRedFlagUpdateEvent;
		this.model.OnMyChipDataUpdate += this.CheckUpgradeFlag;
	}

	public bool IsCanMixtureBaowu(int equip_id)
	{
		bool result = true;
		// A recipe needing {101:2} fails if chip 101 is owned with stack_num 1.
		Dictionary<int, entity.ChPetBaowuChip> baowuChips = this.model.GetBaowuChips(equip_id);
		entity.EquipBase equipBase = DB.EquipBaseMap[equip_id];
		if (equipBase.need_baowu_chip_ids == null)
		{
			Log.LogError(equip_id + "Not Chouhun Equip");
			result = false;
		}
		else if (equipBase.need_baowu_chip_ids.Count > baowuChips.Count)
		{
			result = false;
		}
		else
		{
			foreach (System.Collections.DictionaryEntry dictionaryEntry in equipBase.need_baowu_chip_ids)
			{
				int key = ConvertUtils.ToInt(dictionaryEntry.Key.ToString());
				int num = ConvertUtils.ToInt(dictionaryEntry.Value.ToString());
				if (!baowuChips.ContainsKey(key) || baowuChips[key].stack_num < num)
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	public void ShowMainPanel()
	{
		base.ShowPanel<PetBaowuChipMainPanel>(ref this._view, true);
	}

	public override void OnRestart()
	{
		if (this._view != null)
		{
			this._view.Reset();
		}
	}

	/// <summary>
	/// Creates the panel lazily without showing it.
	/// </summary>
	public PetBaowuChipMainPanel GetMainPanel()
	{
		if (this._view == null)
		{
			this._view = new PetBaowuChipMainPanel();
		}
		return this._view;
	}

	public void HideMainPanel()
	{
		if (this._view != null)
		{
			this._view.PlayHide();
		}
	}

	public void ShowQiangduoPanel(int chip_equip_id)
	{
		// The main panel is hidden first, and a rob panel that already exists is reused with the
		// new chip id.
		this.HideMainPanel();
		if (this._qiangduoView != null)
		{
			this._qiangduoView.ShowRobInfo(chip_equip_id);
		}
		else
		{
			this._qiangduoView = new DuobaoMainPanel();
			this._qiangduoView.ShowRobInfo(chip_equip_id);
		}
	}

	public void HideQiangduoPanel()
	{
		if (this._qiangduoView != null)
		{
			this._qiangduoView.PlayHide();
		}
	}

	public void ShowBeiqiangLogPanel()
	{
		// Requests the rob log before showing the panel.
		this.model.GetRobLog();
		base.ShowPanel<BaowuBeiqiangLogPanel>(ref this._beiqiangLogView, true);
	}

	private void HandleRedFlagUpdateEvent()
	{
		Dictionary<int, bool> redflags_dic = PluginMM.redflag.model.redflags_dic;
		bool up_flag;
		if (!redflags_dic.ContainsKey(5))
		{
			up_flag = false;
		}
		else
		{
			up_flag = redflags_dic[5];
		}
		this.SetWanfaUpgradeFlag(up_flag);
	}

	/// <summary>
	/// For each sort id except 1030, the highest chip quality (0 if there are none) is compared
	/// with the lowest quality equipped in slots 0 to 2. Any empty slot makes that lowest quality
	/// 0. With chips of quality 4 and slots of quality 5, 3 and 5, the lowest is 3, and 4 &gt; 3
	/// with 4 &gt;= 3 sets the flag.
	/// </summary>
	private void CheckUpgradeFlag()
	{
		List<int> list = new List<int>();
		list.Add(0);
		list.Add(1);
		list.Add(2);
		bool flag = false;
		if (PluginMM.func_open.IsFuncOpen(44))
		{
			foreach (int num in PetBaowuChipControl.BAOWU_CHIP_SORT_IDS)
			{
				if (num != 1030)
				{
					int num2 = 0;
					List<entity.EquipBase> baowuChipsForBaowu = this.model.GetBaowuChipsForBaowu(num);
					if (baowuChipsForBaowu != null)
					{
						foreach (entity.EquipBase equipBase in baowuChipsForBaowu)
						{
							if (equipBase.quality > num2)
							{
								num2 = equipBase.quality;
							}
						}
					}
					int num3 = 99;
					Dictionary<int, entity.PetBaowuItem> petBaowuItemsBySort = PluginMM.petEquipControl.GetPetBaowuItemsBySort(num);
					foreach (int num4 in list)
					{
						if (petBaowuItemsBySort == null || !petBaowuItemsBySort.ContainsKey(num4))
						{
							num3 = 0;
							continue;
						}
						int equip_id = petBaowuItemsBySort[num4].equip_id;
						if (equip_id <= 0)
						{
							num3 = 0;
							continue;
						}
						entity.EquipBase equipBase2 = DB.EquipBaseMap[equip_id];
						if (equipBase2.quality < num3)
						{
							num3 = equipBase2.quality;
						}
					}
					if (num2 > num3 && num2 >= 3)
					{
						flag = true;
					}
					else
					{
						flag = false;
					}
				}
				// Stops at the first sort that qualifies. Because 1030 comes last, it is only
				// reached when the flag is false.
				if (flag)
				{
					break;
				}
			}
		}
		this.SetWanfaUpgradeFlag(flag);
	}

	private void SetWanfaUpgradeFlag(bool b)
	{
		PluginMM.wanfa.getDailyWanfaInfo(DailyActiveDef.BaowuQiangduoType).up_flag = b;
	}
	static PetBaowuChipControl()
	{
		// List order sets the order CheckUpgradeFlag scans in.
		List<int> list = new List<int>();
		list.Add(1031);
		list.Add(1032);
		list.Add(1033);
		list.Add(1034);
		list.Add(1035);
		list.Add(1036);
		list.Add(1030);
		PetBaowuChipControl.BAOWU_CHIP_SORT_IDS = list;
	}
}
