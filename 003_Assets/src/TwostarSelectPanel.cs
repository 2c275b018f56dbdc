using System;
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine;

/// <summary>
/// 炼星: 选择一个强化材料 (列表同 TwostarDresspanel), 点中后回调选中的道具并关闭
/// </summary>
public class TwostarSelectPanel : MyPanel2
{
	private UnityEngine.UI.List m_itemlist;
	private List<TwoStarIteminfo> m_datalist;
	private Action<ChItemPackage> m_callback;

	public static TwostarSelectPanel Showpanel(List<TwoStarIteminfo> list, Action<ChItemPackage> callback)
	{
		TwostarSelectPanel panel = new TwostarSelectPanel();
		panel.m_datalist = list;
		panel.m_callback = callback;
		panel.Show();
		return panel;
	}

	protected override void OnInit ()
	{
		m_itemlist = base.FindChild("itemlist/Viewport/Content").GetComponent<UnityEngine.UI.List> ();
	}

	protected override void OnShow ()
	{
		m_itemlist.UpdateItems (m_datalist, updateitem, 0);
	}

	void updateitem( GameObject itemGo, TwoStarIteminfo iteminfo)
	{
		equip_ext.SetItemBarEquipBoxUI(itemGo.FindChild("itembg/iconbg/icon"), iteminfo.itembase.id, 0, -1);
		GameObject lv_gohm = itemGo.FindChild("lv_gohm");
		lv_gohm.FindChild("lvtext").SetText(iteminfo.itembase.title);
		lv_gohm.FindChild("intro").SetText(iteminfo.itembase.intro);
		itemGo.FindChild("itembg").SetData(iteminfo);
	}

	protected override void OnClick (string id)
	{
		if (id == "itembg") {
			TwoStarIteminfo iteminfo = _cur_sender.GetData() as TwoStarIteminfo;
			if (m_callback != null)
				m_callback(iteminfo.ch_iteminfo);
			base.Hide();
		}
	}
}
