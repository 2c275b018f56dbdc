/*
 * Drives a panel for refining the equipment in one slot of a selected dragon's equip bar. Callers
 * set the dragon and slot through onUpdateHead, which redraws both the slot strip and the detail
 * area; picking another slot in the strip redraws only the details. Model events registered in
 * OnInit and removed in OnTerm redraw the view while it is visible. The details pass through
 * several checks that can show a message in the error object instead. The material chosen to be
 * consumed is kept in _now_sel_cl_equip_item until the panel is shown again or a refine event
 * arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;


public class DragonEquipJinlianLogic:UILogic
{
	//界面显示龙id
	public int m_selectDragonid;
	//选中装备栏位置
	public int m_selectPosid;
	//错误信息暂无打造
	GameObject m_errGo;
	GameObject m_contentGo;
	/// <summary>
	///下方滑动条
	/// </summary>
	private List m_itembarList;
	/// <summary>
	/// 装备栏开启数
	/// </summary>
	private int itembar_num = 4;
  
	// 装备栏信息
	private ChItemBar m_barinfo;
	/// <summary>
	/// 装备基础信息
	/// </summary>
	//装备基础的配置表信息，没有服务器传递，自己缓存
	private EquipBase m_baseinfo;

	/// <summary>
	/// 装备栏分解信息
	/// </summary>
	//装备强化\分解\精练信息，需要跟配置表综合查询，然后显示
	private ChItemStrong m_stronginfo;

	//选中的背包装备数据
	private EquipItem _now_sel_cl_equip_item;

	protected override void OnInit()
	{
		m_itembarList = FindChild("itembar").GetComponent<List>();
		m_contentGo = FindChild("Content");
		m_errGo = FindChild("err");
		// Each subscription made here is removed in OnTerm, so the two methods must list the same
		// handlers.
		PluginMM.equip_strong_ctrl.model.OnEquipBarJinglian += OnEquipBarJinglian;
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate += OnEquipBarItemStrongUpdate;
	}

	protected override void OnTerm()
	{
		PluginMM.equip_strong_ctrl.model.OnEquipBarJinglian -= OnEquipBarJinglian;
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate -= OnEquipBarItemStrongUpdate;
	}

	//装备栏装备事件
	void OnEquipBarJinglian(int index) {
		if (Visible) {
			// A refine result clears the chosen material, so the consume area no longer shows a
			// material from before the refine.
			_now_sel_cl_equip_item = null;
			updateview ();
		}
	}
	//装备栏装备强化状态更新
	void OnEquipBarItemStrongUpdate(ChItemStrong info) {
		if (Visible) {
			updateview ();
		}
	}
	//装备栏状态更新
	void OnEquipBarItemUpdate(ChItemBar info) {
		if (Visible) {
			updateview ();
		}
	}
	//不能用Show，因为点击装备栏过来会跳转 强化按钮为false
	public void onUpdateHead(int dragonid,int posid){
		m_selectDragonid = dragonid;
		m_selectPosid = posid;
		updateview();
	}
	protected override void OnShow()
	{
		//重置
		_now_sel_cl_equip_item = null;
	}

	void updateview() {
		if (Visible) {
			updateBarList ();
			updateItemInfo ();
		}
	}

	//装备栏
	void updateBarList() {
		if (Visible) {
			// The lambda reads m_selectDragonid when ItemBarUtils calls it, so the strip shows the
			// currently selected dragon's slots at position 0.
			ItemBarUtils.updateSelectBarList (m_itembarList, itembar_num, m_selectPosid, (int posid)=>PluginMM.equipBarControl.model.GetDragonItemBar(m_selectDragonid,posid,0));
		}
	}
  
	//右边的 装备   详情
	void updateItemInfo() {
		if (!Visible) {
			return;
		}

		ChDragon dragon = PluginMM.dragon.model.GetChDragon (m_selectDragonid);
		m_barinfo = PluginMM.equipBarControl.model.GetDragonItemBar (m_selectDragonid, m_selectPosid, 0);
		// The error object starts hidden, and each check below either shows it or leaves it
		// hidden.
		m_errGo.SetActive(false);

		if (dragon == null) {
			mygui_ext.SetTextAndActive(m_errGo, Lang.GetString("equip_bar_equiplocking"));
			m_contentGo.SetActive(false);
			return;
		}

		if (m_barinfo == null || m_barinfo.equip_id == 0) {
			mygui_ext.SetTextAndActive(m_errGo, Lang.GetString("equip_jinglian_emptypos"));
			m_contentGo.SetActive(false);
			return;
		}
    
		// The indexer needs an entry keyed by the slot's order_by; a missing key throws here.
		m_stronginfo = PluginMM.equipBarControl.model.chItemStrongDic [m_barinfo.order_by];
		m_baseinfo = DB.EquipBaseMap[m_barinfo.equip_id];

		// Equipment with quality below 3 stops here, so the checks below only run for quality 3
		// and above.
		if (m_baseinfo.quality < 3) {
			mygui_ext.SetTextAndActive(m_errGo, Lang.GetString("equip_bar_hequip"));
			m_contentGo.SetActive(false);
			return;
		}

		//true=达到最大等级
		bool isLocked = false;
		// The cap returned for -1 is checked first, so its message wins when both caps are
		// reached. Either cap still shows the content, but in locked mode.
		if (m_stronginfo.jl_lev >= DragonUtils.GetJinglianMaxLev (-1)) {
			mygui_ext.SetTextAndActive(m_errGo, Lang.GetString("equip_jinglian_maxLev"));
			isLocked = true;
		} else if (m_stronginfo.jl_lev >= DragonUtils.GetJinglianMaxLev (m_baseinfo.quality)) {
			mygui_ext.SetTextAndActive(m_errGo, Lang.GetString("equip_bar_choiceequip"));
			isLocked = true;
		}
		m_contentGo.SetActive(true);

		//装备名称
		GameObject equipNamego = mygui_ext.FindChild (m_contentGo,"equipname");
		equip_ext.SetEquipTitle (equipNamego, m_baseinfo);

		//精练属性预览
		GameObject jlAttribesGo = mygui_ext.FindChild (m_contentGo,"prop");
		ItemBarUtils.UpdateJinglianAttribsUI2 (jlAttribesGo, m_baseinfo, m_stronginfo, isLocked);

		GameObject fdLevGo = mygui_ext.FindChild (m_contentGo,"right",false,true);
		// In locked mode the right-hand cost area is hidden and no consume data is filled in.
		fdLevGo.SetActive (!isLocked);
		if (isLocked) {
			return;
		}

		ItemBarUtils.UpdateConsumeUI (mygui_ext.FindChild (m_contentGo,"right"), m_baseinfo, m_stronginfo,_now_sel_cl_equip_item);
	}

	protected override void OnClick(string id)
	{
		switch (id) {
		case "btn_jinglian_select_equip_to_eat":
			var gogogo3 = mygui_ext.FindChild (m_contentGo,"goto_bw");
			var bwId = Convert.ToInt32(mygui_ext.GetData (gogogo3));
			var jlInfo = mygui_ext.GetData(_cur_sender) as EquipJinglianBase;
			// The callback stores the chosen item and calls updateItemInfo, which redraws the
			// details but not the slot strip.
			PluginMM.petEquipControl.ShowBWJinglianCLSelPanel (bwId, jlInfo, (equipItem) => {
				_now_sel_cl_equip_item = equipItem;
				updateItemInfo();
			});
			break;
		//精练消耗
		case "btn_jinglian":
			if (_now_sel_cl_equip_item == null) {
				// With no material chosen, the refine request is sent with a null list. Otherwise
				// it carries a list holding one item id.
				PluginMM.equip_strong_ctrl.model.SendJinglian(m_barinfo.order_by, null);
			} else {
				List<int> pLjlItemIds = new List<int>();
				pLjlItemIds.Add(_now_sel_cl_equip_item.ch_equip_id);
				PluginMM.equip_strong_ctrl.model.SendJinglian(m_barinfo.order_by, pLjlItemIds);
			}
			break;
		}
	}

	//点击装备栏
	protected override void OnChange(string id)
	{
		if (id == "itembar")
		{
			ToggleGroup group = m_itembarList.gameObject.GetComponent<ToggleGroup>();
			Toggle selectBar = group.GetSelectedItem();
			// The slot id is parsed from the selected toggle's GameObject name by passing "item"
			// to SplitInt, so the toggles' names must suit that call.
			m_selectPosid = StringUtils2.SplitInt(selectBar.gameObject.name, "item");
			updateItemInfo();
		}
	}
}
