/*
 * Runs a panel where the player feeds other equipment into one of a dragon's equipment slots to
 * strengthen it. The slot list and detail area are rebuilt from the dragon and equip-bar models,
 * but only while the panel is visible. A rebuild happens when the selected dragon or slot changes
 * or a strength update arrives. The chosen feed items build up in one shared list, which is
 * cleared on show and after each upgrade request. OnInit subscribes to two model events and OnTerm
 * removes the same handlers.
 */
using entity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragonEquipUpgradeLogic : mygui2.UILogic
{
	public int m_selectDragonid;

	public int m_selectPosid;

	public int itembar_num = 4;

	/// <summary>
	/// Passed to the auto-select helper together with the selection list.
	/// </summary>
	public int can_eatnum = 1;

	/// <summary>
	/// Set each time the feed area is redrawn, and compared with the role's silver in DoUpgrade, so
	/// it reflects the last redraw.
	/// </summary>
	public int _now_need_silver;

	/// <summary>
	/// Each entry's ch_equip_id is sent as a feed item when the upgrade is requested.
	/// </summary>
	private List<ItemBarUpdateEquipItemData> _sel_eat_equips_info = new List<ItemBarUpdateEquipItemData>();

	private GameObject m_contentGo;

	private UnityEngine.UI.List m_equipBarList;

	private GameObject m_eatList;

	private ChItemBar m_barinfo;

	private GameObject m_errtextGo;

	private EquipBase m_baseinfo;

	private ChItemStrong m_stronginfo;

	/// <summary>
	/// The effect and sound play only when ItemBarUtils reports the strengthened bar's order_by as
	/// a dragon bar.
	/// </summary>
	private void OnUpgradeFinish(ChItemStrong info)
	{
		if (ItemBarUtils.IsDragonBar(info.order_by))
		{
			PluginMM.mainui.PlayEffect("effects/karma_up", 0f);
			SoundManager.PlayUISound(50059, false, false);
		}
	}

	public void OnEquipBarItemUpdate(ChItemBar item_data)
	{
		updateview();
	}

	public void OnEquipBarItemStrongUpdate(ChItemStrong item_data)
	{
		updateview();
	}

	/// <summary>
	/// Sets the dragon and slot together before redrawing, so both refreshes read the same
	/// selection.
	/// </summary>
	public void onUpdateHead(int dragonid, int posid)
	{
		m_selectDragonid = dragonid;
		m_selectPosid = posid;
		updateview();
	}

	protected override void OnInit()
	{
		m_equipBarList = FindChild("EquipBarList", false, true).GetComponent<UnityEngine.UI.List>();
		m_contentGo = FindChild("Content", false, true);
		m_eatList = mygui_ext.FindChild(m_contentGo, "List", false, true);
		m_errtextGo = FindChild("Content/ErrText", false, true);
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate += OnEquipBarItemStrongUpdate;
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdateLevel += OnUpgradeFinish;
	}

	protected override void OnTerm()
	{
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate -= OnEquipBarItemStrongUpdate;
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdateLevel -= OnUpgradeFinish;
	}

	protected override void OnShow()
	{
		_sel_eat_equips_info.Clear();
	}

	private void updateview()
	{
		if (base.Visible)
		{
			updateBarList();
			updateItemInfo();
		}
	}

	private void updateBarList()
	{
		if (!base.Visible)
		{
			return;
		}
		// Fills itembar_num slots, looking up each position's bar for the selected dragon.
		ItemBarUtils.updateSelectBarList(m_equipBarList, itembar_num, m_selectPosid, delegate(int posid)
		{
			return PluginMM.equipBarControl.model.GetDragonItemBar(m_selectDragonid, posid, 0uL);
		});
	}

	private void updateItemInfo()
	{
		if (!base.Visible)
		{
			return;
		}
		ChDragon chDragon = PluginMM.dragon.model.GetChDragon(m_selectDragonid);
		m_barinfo = PluginMM.equipBarControl.model.GetDragonItemBar(m_selectDragonid, m_selectPosid, 0uL);
		// The error text is hidden first so that a valid state clears any earlier message.
		m_errtextGo.SetActive(false);
		bool flag = chDragon != null;
		// A missing dragon (message 575) is checked before an empty slot (a null bar or equip_id
		// 0, message 576). Either case hides the content.
		if (!flag)
		{
			mygui_ext.SetTextAndActive(m_errtextGo, Lang.GetString("575"));
			m_contentGo.SetActive(false);
			return;
		}
		bool flag2 = m_barinfo != null && m_barinfo.equip_id != 0;
		if (!flag2)
		{
			mygui_ext.SetTextAndActive(m_errtextGo, Lang.GetString("576"));
			m_contentGo.SetActive(false);
			return;
		}
		// Both lookups use indexers, so a filled slot needs a strength entry and a base record.
		m_stronginfo = PluginMM.equipBarControl.model.chItemStrongDic[m_barinfo.order_by];
		m_baseinfo = DB.EquipBaseMap[m_barinfo.equip_id];
		m_contentGo.SetActive(true);
		GameObject go = mygui_ext.FindChild(m_contentGo, "TopContent", false, true);
		equip_ext.SetEquipTitle(go, m_baseinfo);
		UpdateEatEquipItemBar();
	}

	public void UpdateEatEquipItemBar()
	{
		if (!base.Visible)
		{
			return;
		}
		// The helper returns the silver cost for the current selection.
		_now_need_silver = ItemBarUtils.UpdateEatEquipItemBar(m_contentGo, m_baseinfo, m_stronginfo, _sel_eat_equips_info, 1);
	}

	private void OnClickEatEquipItem(GameObject targetGo)
	{
		ItemBarUtils.OnClickEatEquipItem(targetGo, 1, _sel_eat_equips_info, delegate
		{
			UpdateEatEquipItemBar();
		});
	}

	protected override void OnChange(string id)
	{
		if (id == "EquipBarList")
		{
			global::UnityEngine.UI.Toggle selectedItem = m_equipBarList.gameObject.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem();
			// The slot id is parsed from the selected toggle's object name, with "item" as the
			// separator.
			m_selectPosid = StringUtils2.SplitInt(selectedItem.gameObject.name, "item");
			updateItemInfo();
		}
	}

	private void DoUpgrade()
	{
		// With nothing selected, a tip is shown and the item-get view for dragon equipment opens.
		if (_sel_eat_equips_info.Count == 0)
		{
			BaseMM.notice.ShowTip(Lang.GetString("577"), false, false);
			PluginMM.packageControl.ShowItemGet(ItemBarUtils.DragonEquipId);
			return;
		}
		bool flag = PluginMM.role.model.role.silver < _now_need_silver;
		if (flag)
		{
			PluginMM.packageControl.ShowItemGet(89000002);
			return;
		}
		List<int> equips = new List<int>();
		for (int i = 0; i < _sel_eat_equips_info.Count; i++)
		{
			ItemBarUpdateEquipItemData itemBarUpdateEquipItemData = _sel_eat_equips_info[i];
			equips.Add(itemBarUpdateEquipItemData.ch_equip_id);
		}
		PluginMM.equip_strong_ctrl.model.SendDragonEquipBarStrong(m_barinfo.order_by, 1, equips);
		// The selection is cleared at once. The view refreshes later through the strength-update
		// event.
		_sel_eat_equips_info.Clear();
	}

	protected override void OnClick(string id)
	{
		// Clicks on individual feed slots arrive with ids under this prefix.
		bool flag = id.StartsWith("Eat/List/");
		if (flag)
		{
			OnClickEatEquipItem(_cur_sender.gameObject);
			return;
		}
		if (id == "Eat/Title/Btn_OnekeyChoose")
		{
			if (!ItemBarUtils.CheckHasEatEquip(1, true))
			{
				return;
			}
			// Auto-select picks dragon gear that passes the config-set check and replaces the list
			// through ref.
			ItemBarUtils.OnClickAutoSelEatEquips((EquipBase e) => EquipUtils.IsDragonZhBei(e), (EquipBase equipbase) => ItemBarUtils.IsAutoSelSetEquip(equipbase, PluginMM.system.model.sys_config.dragon_equip_set, ItemBarUtils.dragonConfigList), ref _sel_eat_equips_info, can_eatnum);
			int count = _sel_eat_equips_info.Count;
			if (count == 0)
			{
				PluginMM.packageControl.ShowItemGet(ItemBarUtils.DragonEquipId);
			}
			UpdateEatEquipItemBar();
		}
		else if (id == "UpBtn")
		{
			DoUpgrade();
		}
	}
}
