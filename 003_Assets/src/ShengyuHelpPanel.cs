/*
 * Builds two ranked reward tables from DB.ShenYuWarRewardList and shows one of them in a nested
 * list, chosen by a right-hand toggle group. Each time the panel shows, OnShow rebuilds both
 * tables through InitCSV, selects "list1" and the DIANFENG toggle, then renders. A change on that
 * toggle stores the selected id and renders again, and OnHide drops both tables. Each row is
 * filled by OnInitReward, which fills its own inner list of equipment boxes through
 * OnInitRewardDetail.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShengyuHelpPanel : MyPanel2
{
	/// <summary>
	/// One row of the panel: a rank heading and the items granted for that rank range.
	/// </summary>
	public class PanelRewardInfo
	{
		public string title;

		public List<EquipItem> rewards;
	}

	private List<PanelRewardInfo> _data_list_dianfeng;

	private List<PanelRewardInfo> _data_list_qiansao;

	private static string DIANFENG = "ld_dianfeng";

	private static string QIANSAO = "ld_qiansao";

	private List _item_list;

	private ToggleGroup _right_toggle;

	/// <summary>
	/// UpdateRewardInfo shows the dianfeng table only when this equals DIANFENG; any other id shows
	/// the qiansao table.
	/// </summary>
	private string _current_select;

	private ToggleGroup _tg;

	protected override void OnInit()
	{
		this._right_toggle = base.FindChild<ToggleGroup>("tog_right_qiansao", false, true);
		this._tg = base.FindChild<ToggleGroup>("list_tg", false, true);
	}

	protected override void OnShow()
	{
		// InitCSV has to run before UpdateRewardInfo because OnHide sets both tables to null.
		this.InitCSV();
		this._tg.SelectItemById("list1");
		this._current_select = ShengyuHelpPanel.DIANFENG;
		this._right_toggle.SelectItemById(this._current_select);
		this.UpdateRewardInfo();
	}

	private void InitCSV()
	{
		this._data_list_dianfeng = new List<PanelRewardInfo>();
		this._data_list_qiansao = new List<PanelRewardInfo>();
		foreach (ShenYuWarReward current in DB.ShenYuWarRewardList)
		{
			PanelRewardInfo panelRewardInfo = null;
			// When fromrank equals endrank, for example both 3, the one-argument title string is
			// used; otherwise the title takes both ends of the range.
			if (current.fromrank == current.endrank)
			{
				PanelRewardInfo panelRewardInfo2 = new PanelRewardInfo();
				panelRewardInfo2.title = Lang.GetString("sy_dianfeng_rank_one", new object[]
				{
					current.fromrank
				});
				panelRewardInfo = panelRewardInfo2;
			}
			else
			{
				PanelRewardInfo panelRewardInfo3 = new PanelRewardInfo();
				panelRewardInfo3.title = Lang.GetString("sy_dianfeng_rank_two", new object[]
				{
					current.fromrank,
					current.endrank
				});
				panelRewardInfo = panelRewardInfo3;
			}
			panelRewardInfo.rewards = new List<EquipItem>();
			// rankreward holds id and count pairs in sequence, so [101, 5, 202, 1] yields two
			// items: 101 with stack 5 and 202 with stack 1.
			for (int i = 0; i < current.rankreward.Count; i += 2)
			{
				int equip_id = ConvertUtils.ToInt(current.rankreward[i].ToString());
				int num2 = ConvertUtils.ToInt(current.rankreward[i + 1].ToString());
				EquipItem equipItem = new EquipItem();
				equipItem.equip_id = equip_id;
				equipItem.stack_num = num2;
				panelRewardInfo.rewards.Add(equipItem);
			}
			// Rows with subid 90002 go to the dianfeng table; every other row goes to qiansao.
			if (current.subid != 90002)
			{
				this._data_list_qiansao.Add(panelRewardInfo);
			}
			else
			{
				this._data_list_dianfeng.Add(panelRewardInfo);
			}
		}
	}

	protected override void OnHide()
	{
		this._tg.SelectItemById("list1");
		this._data_list_dianfeng = null;
		this._data_list_qiansao = null;
	}

	private void UpdateRewardInfo()
	{
		// The list control is found on the first render and then reused.
		if (this._item_list == null)
		{
			this._item_list = base.FindChild<List>("list_info", false, true);
		}
		bool flag = this._current_select == ShengyuHelpPanel.DIANFENG;
		if (flag)
		{
			this._item_list.UpdateItems<PanelRewardInfo>(this._data_list_dianfeng, new Action<GameObject, PanelRewardInfo>(this.OnInitReward), 0);
		}
		else
		{
			this._item_list.UpdateItems<PanelRewardInfo>(this._data_list_qiansao, new Action<GameObject, PanelRewardInfo>(this.OnInitReward), 0);
		}
	}

	protected override void OnClick(string id)
	{
		if (id == null)
		{
			return;
		}
		if (id == "btn_close")
		{
			return;
		}
		if (id == "list1")
		{
			this.UpdateRewardInfo();
		}
	}

	protected override void OnChange(string id)
	{
		if (!(id == "tog_right_qiansao"))
		{
			return;
		}
		string selectedItemId = this._right_toggle.GetSelectedItemId();
		this._current_select = selectedItemId;
		this.UpdateRewardInfo();
	}

	private void OnInitReward(GameObject item, PanelRewardInfo info)
	{
		mygui_ext.SetText(item, "label_title", info.title);
		// Every row has its own nested list, which is filled with that row's rewards.
		List list = item.FindChild<List>("rewardList", false, true);
		list.UpdateItems<EquipItem>(info.rewards, new Action<GameObject, EquipItem>(this.OnInitRewardDetail), 0);
	}

	private void OnInitRewardDetail(GameObject item, EquipItem info)
	{
		item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
	}
}
