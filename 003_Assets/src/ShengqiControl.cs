/*
 * Opens the map, selection and skill panels through ShowPanel, and defines plain data holders for
 * an item's upgrade entries, skill entries and extra effects. The select and skill panels are each
 * created once and then reused. Each call writes its inputs onto the panel before ShowPanel runs,
 * so reopening a panel replaces what it showed last time.
 */
using System.Collections.Generic;


using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

public class ShengqiControl:Control
{
	public ShengqiModel model;
	private ShengqiSelect m_selectpanel;
	private ShengqiSkill m_skillpanel;

	private GoddessShengqiMapPanel m_mappanel;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void showmapPanel()
	{
		ShowPanel<GoddessShengqiMapPanel>(ref m_mappanel);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowSelectPanel(int dest_palceid, int dest_posid)
	{
		// Created only on first use, so later calls just overwrite the destination ids on the same
		// instance.
		if (m_selectpanel == null) {
			m_selectpanel = new ShengqiSelect();
		}
		Log.LogInfo("ShowSelect1:" +dest_palceid + "," + dest_posid );
		// The ids are set before ShowPanel so the panel reads the destination passed in this call.
		m_selectpanel.dest_palceid = dest_palceid;
		m_selectpanel.dest_posid = dest_posid;
		ShowPanel<ShengqiSelect>(ref m_selectpanel);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowSkilllist(Shengqi_data shengqiinfo,string base_effectname = "")
	{
		if (m_skillpanel == null) {
			m_skillpanel = new ShengqiSkill();
		}
		// Replaces the previous item, so the panel always reflects the latest call.
		m_skillpanel.cur_shengqi = shengqiinfo;
		m_skillpanel.exp_effect_name = base_effectname;
		ShowPanel<ShengqiSkill>(ref m_skillpanel);
	}
}

public class shengqi_shengji_info
{
	public System.Collections.Hashtable info;
	public bool active_flag = false;
	public bool can_active_flag = false;
	public string name;
	public string effectname = "base_attribute";
	public int active_value = 0;
}

public class shengqi_skill_info
{
	public System.Collections.Hashtable info;
	public bool active_flag = false;
	public string name;
	public string base_effect_name = "";
	public int active_value = 0;
	public ShenqiDetail detail_info;
}

public class Shengqi_data
{
	public PackShenqi.one_shenqi info;
	public int pos_id = 0;
	public bool red_flag = false;
	public EquipBase equip_base = null;
	public int temp_sort_id = 0;

	//升级属性
	public System.Collections.Generic.List<shengqi_shengji_info> shengji_list; 


	//技能列表
	public System.Collections.Generic.List<shengqi_skill_info> skill_list;

	//额外属性
	public System.Collections.Hashtable zhucao_add_effect;
}
