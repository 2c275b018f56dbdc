/*
 * Shows the pet-chip items from the package model in a scrolling list, redrawing it when the panel
 * is shown and whenever the package updates. Refreshes are skipped while the panel is hidden, so
 * OnShow does the catch-up redraw. Clicks are routed to the package control by id prefix, using
 * data attached to the clicked object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

// 宠物面板-碎片界面
partial class PetChipLogic : UILogic
{
	#region override
	protected override void OnInit()
	{
		// Added here and removed in OnTerm, so package updates stop reaching this panel once it is
		// torn down.
		_package_ctrl.model.OnPackageUpdate += OnPackageUpdate;
	}

	protected override void OnTerm()
	{
		_package_ctrl.model.OnPackageUpdate -= OnPackageUpdate;
	}
	
	protected override void OnShow()
	{
		UpdateUI();
	}
	
	protected override void OnHide()
	{
	}
	
	protected override void OnClick(string id)
	{
		// "item" ids open a tip for the attached entry; "btn" ids carry a ClickBtnInfo whose click
		// type and item are passed on.
		if (id.StartsWith("item")){
			entity.ChItemPackage iteminfo = mygui_ext.GetData(_cur_sender) as entity.ChItemPackage;
			_package_ctrl.showItemTip(iteminfo);
		} else if (id.StartsWith("btn")){
			PackagePanel.ClickBtnInfo click_btn_info = mygui_ext.GetData(_cur_sender) as PackagePanel.ClickBtnInfo;
			_package_ctrl.ResolveItemFunctionClick( click_btn_info.clicktype, click_btn_info.iteminfo);
		}
	}
	
	protected override void OnChange(string id)
	{
	}
	#endregion

	#region event and listener
	private PetStrongControl _pet_strong_ctrl;
	private PackageControl _package_ctrl;

	private void OnPackageUpdate()
	{
		UpdateUI();
	}
	#endregion
	
	#region function of tool
	private void UpdateUI()
	{
		bool is_visible = base.Visible;
		if (!is_visible) {
			return;
		}
		
		List<ChItemPackage> chip_list = PluginMM.packageControl.model.packageTypeDic[entity.PackageTypeDefs.SORT_ID_PET_CHIP];

		// Chips are ordered by quality before being bound to rows.
		_package_ctrl.model.SortItemList(chip_list, (int)EquipType.ORDER_QUALITY);

		GameObject go_items = base.FindChild("cp:scroll_view/list");
		
		List list = go_items.GetComponent<List>();
		list.UpdateItems<entity.ChItemPackage>(chip_list, updateItem);

		go_items.GetComponent<ToggleGroup>().canChange = false;
	}
	
	private void updateItem(GameObject go_item, ChItemPackage iteminfo)
	{
		// The item's equip_id selects the equipment base record, and the row is drawn from both.
		EquipBase equip_base = DB_EquipBaseMap[iteminfo.equip_id];
		PackageUtils.updatePackageItem(go_item, iteminfo, equip_base, true);
	}
	#endregion
	
	#region Tools
	private SafeDictionary<int, EquipBase> DB_EquipBaseMap = DB.EquipBaseMap;
	#endregion
}
