/*
 * Shows a list of candidate material equipment and reports the one the user picks. Set
 * itembar_order_by before showing, because showing rebuilds the list from the strengthening
 * controller using that sort. Each row's select button carries its ChEquip. A click raises
 * OnSelCailiao with that ChEquip and hides the panel.
 */
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;
///<summary>
///共用的材料选择窗口
///</summary>
class EUpgradeCommCLSelPanel : MyPanel2 {
	public event Action<ChEquip> OnSelCailiao;
	public List<ChEquip> ch_equips;
	public int itembar_order_by;

	protected override void OnInit(){
	}
	protected override void OnShow(){
		UpdateUI();
	}
	protected override void OnHide(){
	}
	protected override void OnClick(string id){
		if(id == "clk_btn_sel"){
			if(OnSelCailiao!=null){
				// The clicked button's data was stored by SetEquipBarData. The panel hides only
				// when a subscriber exists.
				OnSelCailiao(_cur_sender.GetData() as ChEquip);
				PlayHide();
			}
		}
	}
	private void UpdateUI(){
		if(!Visible) return;
		// A sort value of 15 requests materials with 66; any other value uses 67.
		if( itembar_order_by == 15)
			ch_equips = PluginMM.equip_strong_ctrl.GetHWZJStrongCailiaos(EquipUtils.GetEquipSortByOrderBy(itembar_order_by), 66);
		else
			ch_equips = PluginMM.equip_strong_ctrl.GetHWZJStrongCailiaos(EquipUtils.GetEquipSortByOrderBy(itembar_order_by), 67);
		FindChild<List>("item_list").UpdateItems(ch_equips,SetEquipBarData);
		FindChild("panel_empty").SetActive(ch_equips.Count == 0);
		FindChild("txt_empty").SetText(Lang.GetString("CLSelPanel_002"));
		FindChild("panel_empty").SetText(Lang.GetString("CLSelPanel_001"));
	}
	void SetEquipBarData(GameObject go_item,ChEquip ch_equip){
		EquipBase eb = DB.EquipBaseMap[ch_equip.equip_id] as EquipBase;
		// The displayed count is 1 unless the sort id is 2101, which uses the package's count for
		// that id.
		int num = 1;
		if(eb.equip_sort_id == 2101)  num = PluginMM.packageControl.model.GetEquipNumberByID(eb.id);
		go_item.FindChild("panel_box").SetEquipBoxUI(eb.id,num,0);
		go_item.FindChild("lb_equip_name").SetText(eb.title);
		go_item.FindChild("lb_equip_intro").SetText(eb.intro);
		go_item.FindChild("clk_btn_sel").SetData(ch_equip);
	}
}
