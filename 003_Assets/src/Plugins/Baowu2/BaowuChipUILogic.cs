/*
 * Shows the fragment slots for the treasure picked on the main panel. Refresh reads the treasure's
 * required fragments from DB.EquipBaseMap, sorts them by ID, and fills each slot with the owned
 * count from the model. It also shows the panel's combine control when every requirement is met,
 * and replays a circle effect on owned slots. Model updates, ShowBaoWu and OnShow all lead to
 * Refresh, which needs InitChipData to have set the model first. Clicking a slot opens the panel's
 * rob view for that fragment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BaowuChipUILogic : UILogic
{
	private PetBaowuChipMainPanel _main_panel;
	private PetBaowuChipModel _model;
	private int _baowu_id; //可以用它判断显示哪个宝物的碎片
	private List _item_list;
	/// <summary>
	/// Effects started by the last Refresh, kept so the next Refresh can stop them.
	/// </summary>
	private List<SimpleEffect> _effect_list = new List<SimpleEffect>();

	// 碎片列表绑定 go; 主界面和模型由宝物列表的 InitChipCanvas 调 InitChipData 接上
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BaowuChipUILogic(GameObject go, PetBaowuChipMainPanel parent)
	{
		_main_panel = parent;
		Bind1(go);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitChipData(PetBaowuChipMainPanel parent)
	{
		_main_panel = parent;
		_model = PluginMM.petBaowuChipControl.model;
		// Each call adds another handler, so calling it twice makes every model update refresh
		// twice.
		_model.OnChipItemUpdate += model_OnChipItemUpdate;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		// Refresh and GetItemCanRot index this list's items in sorted fragment order.
		_item_list = gameObject.GetComponent<List>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void model_OnChipItemUpdate(entity.ChPetBaowuChip t1)
	{
		Refresh(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowBaoWu(int baowu_id)
	{
		Assert.AssertTrue(baowu_id != 0);

		// The same treasure only updates the existing slots; a different one rebuilds the list.
		bool flag = baowu_id == _baowu_id;

		if (flag)
		{
			Refresh(false);
		}
		else
		{
			_baowu_id = _main_panel.CurrentBaowuID;
			Refresh(true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		base.OnShow();
		Refresh(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public GameObject GetItemCanRot()
	{
		// Returns early only when the list is missing and the view is hidden.
		bool flag = _item_list == null && !Visible;

		if (flag)
		{
			return null;
		}

		bool flag2 = _baowu_id == 0;

		if (flag2)
		{
			return null;
		}

		EquipBase equipBase = DB.EquipBaseMap[_baowu_id];
		Dictionary<int, ChPetBaowuChip> needBaowuChips = _model.GetBaowuChips(_baowu_id);
		List<DictionaryEntry> deList = HashtableUtils.GetDEList(equipBase.need_baowu_chip_ids);

		deList.Sort(_SortChipList);

		int index = 0;

		// Returns the first slot, in sorted order, with none owned. For example, with required IDs
		// 5, 3 and 9 and owned 3:2, 5:0, the order is 3, 5, 9 and slot 1 is returned.
		foreach (DictionaryEntry pair in deList)
		{
			int chipID2 = ConvertUtils.ToInt(pair.Key.ToString());
			int runNum = 0;
			bool flag7 = needBaowuChips == null || !needBaowuChips.ContainsKey(chipID2);

			if (!flag7)
			{
				runNum = needBaowuChips[chipID2].stack_num;
			}

			bool flag10 = runNum != 0;

			if (!flag10)
			{
				GameObject obj = _item_list.GetItem(index);
				return obj;
			}

			index++;
		}

		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		base.OnHide();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Refresh(bool reset)
	{
		try
		{
			bool flag = _item_list == null && !Visible;

			if (flag)
			{
				return;
			}

			bool flag2 = _baowu_id == 0;

			if (flag2)
			{
				return;
			}

			bool flag3 = !reset;
			bool flag4 = !flag3;

			// A reset clears all slots before UpdateItems builds them again.
			if (flag4)
			{
				_item_list.RemoveAllItems();
			}

			EquipBase equipBase = DB.EquipBaseMap[_baowu_id];

			bool baoWuHasNeedChip = true;
			Dictionary<int, ChPetBaowuChip> needBaowuChips = _model.GetBaowuChips(_baowu_id);

			foreach (DictionaryEntry pair in equipBase.need_baowu_chip_ids)
			{
				int chipID = ConvertUtils.ToInt(pair.Key.ToString());
				int neededNum = ConvertUtils.ToInt(pair.Value.ToString());
				// Met only when owned stack_num reaches the required value. For example, needing 3
				// and owning 2 fails, and the first failure stops the check.
				bool baoWuHasNeedChip2 = needBaowuChips != null && needBaowuChips.ContainsKey(chipID) && needBaowuChips[chipID].stack_num >= neededNum;

				if (!baoWuHasNeedChip2)
				{
					baoWuHasNeedChip = false;
					break;
				}
			}

			_main_panel.SetMixtureVisable(baoWuHasNeedChip);
			List<DictionaryEntry> deList = HashtableUtils.GetDEList(equipBase.need_baowu_chip_ids);
			deList.Sort(_SortChipList);

			if (reset)
			{
				_item_list.UpdateItems<DictionaryEntry>(deList, new Action<GameObject, DictionaryEntry>(OnInitChipItem), 0);
			}
			else
			{
				// Expects the list to already hold deList.Count slots from an earlier reset.
				for (int i = 0; i < deList.Count; i++)
				{
					OnInitChipItem(_item_list.GetItem(i), deList[i]);
				}
			}

			int i2 = 0;

			// Stop the old effects first so they don't pile up across refreshes.
			foreach (SimpleEffect item in _effect_list)
			{
				item.StopNow();
			}

			_effect_list.Clear();

			const int EFFECT_CIRCLE_ID = 34070490;

			foreach (DictionaryEntry pair2 in deList)
			{
				int chipID2 = ConvertUtils.ToInt(pair2.Key.ToString());
				int num = 0;
				bool flag13 = needBaowuChips == null || !needBaowuChips.ContainsKey(chipID2);

				if (!flag13)
				{
					num = needBaowuChips[chipID2].stack_num;
				}

				bool flag16 = num <= 0;

				if (!flag16)
				{
					// i2 counts every entry, owned or not, so the effect lands on the matching
					// slot.
					SimpleEffect circle = base.PlayEffect(EFFECT_CIRCLE_ID.ToString(), _item_list.GetItem(i2), new Vector2(0f, -8f), float.MaxValue, -5);

					_effect_list.Add(circle);
				}

				i2++;
			}
		}
		catch (System.Exception ex)
		{
			// Only the message is logged, and the refresh stops wherever it failed.
			Log.LogError(ex.Message);
		}
	}

	//把碎片列表按碎片ID排序
	[MethodImpl(MethodImplOptions.NoInlining)]
	private int _SortChipList(DictionaryEntry chip1, DictionaryEntry chip2)
	{
		int chipID = ConvertUtils.ToInt(chip1.Key.ToString());
		int chipID2 = ConvertUtils.ToInt(chip2.Key.ToString());
		int toReturn;
		// Sorts by numeric ID in ascending order: 3 against 9 gives -1, 9 against 3 gives 1, and
		// equal IDs give 0.
		bool flag = chipID <= chipID2;

		if (flag)
		{
			bool flag2 = chipID >= chipID2;

			if (flag2)
			{
				toReturn = 0;
			}
			else
			{
				toReturn = -1;
			}
		}
		else
		{
			toReturn = 1;
		}

		return toReturn;
	}

	//把每一个碎片的信息填充进每一个item_chip中
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitChipItem(GameObject item, DictionaryEntry de)
	{
		int chipID = ConvertUtils.ToInt(de.Key.ToString());
		int numHasChip = 0;
		// The fragment ID is itself a key in EquipBaseMap and supplies the slot's item data.
		EquipBase equipBase = DB.EquipBaseMap[chipID];
		Dictionary<int, ChPetBaowuChip> needBaowuChips = _model.GetBaowuChips(_baowu_id);
		bool flag2 = needBaowuChips != null && needBaowuChips.ContainsKey(chipID);

		if (flag2)
		{
			numHasChip = needBaowuChips[chipID].stack_num;
		}

		// Stores the fragment ID on the slot so OnClick can read it back through _cur_sender.
		item.SetData(chipID);
		GameObject itemStackIcon = item.FindChild("Amount");
		equip_ext.SetEquipBoxUI(itemStackIcon, equipBase.id, numHasChip, 0, 1, false, false, false, -1); //设置物品样式.....有点长哎
		// Slots with no owned fragments are grayed.
		itemStackIcon.SetGrayAll(numHasChip <= 0, true, false);
	}

	//碎片item的按钮
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Ignores clicks from controls whose id does not start with ItemChip.
		bool flag = id.StartsWith("ItemChip");
		bool flag2 = !flag;

		if (flag2)
		{
			return;
		}

		// Ignores clicks while the main panel is playing an effect.
		bool flag3 = _main_panel.IsPlayingEffect;

		if (flag3)
		{
			return;
		}

		int chipID = (int)_cur_sender.GetData();
		_main_panel.ShowRobPanel(chipID);
	}
}
