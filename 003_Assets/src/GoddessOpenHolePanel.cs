/*
 * Fills a scroll list with one slot item for each unfilled seat across the given temple entries.
 * The open-hole button then runs the stored callback and hides the panel. Show must set the list
 * and callback before the panel is displayed.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using mygui2;

// 开启神女神坛位面界面		用于显示可以开启的神女/天尊/神龙/神凤
public class GoddessOpenHolePanel : MyPanel2
{
	public	List<ChTempInfo>	havetemplist;	// 拥有的位面
	public	Action	callback;
	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		updateview();
	}

	void updateview()
	{
		FindChild("img_bg/tips").SetText(Lang.GetString("goddess_openhole_tips"));

		// 更新列表
		var ls = FindChild("img_bg/ScrollView").GetComponent<global::UnityEngine.UI.List>();
		// The list is cleared first so that showing the panel again does not stack items on top of
		// the old ones.
		ls.RemoveAllItems(false);
		for(var idx = 0; idx < havetemplist.Count; ++idx)
		{
			// 设置开启的神女
			var template = havetemplist[idx];

			// Example: seat_num 5 and goddess_num 3 give 2 items; a result of zero or less adds
			// none.
			int danum = template.seat_num - template.baseinfo.goddess_num;				//可供开启的神女/天尊/神龙/神凤槽位数量
			for(var i=0; i<danum; ++i)
			{
				// 填充
				var go = ls.AddItem();
				mygui_ext.SetSprite(mygui_ext.FindChild(go, "powerimg"), "JTL_ZF/plant_tempbg_" + template.baseinfo.id);
			}
		}
	}

	protected override void OnClick(string id)
	{
		if( id == "btn_openhole" )
		{
			callback();
			Hide();
		}
		else if( id == "btn_close" )
		{
			Hide();
		}
	}

	public	static	void	Show(List<ChTempInfo> list, Action callback)
	{
		// Any open instance of this panel is hidden before a fresh one is created.
		UIManager.HidePanel(typeof(GoddessOpenHolePanel).Name);

		var p	= new GoddessOpenHolePanel();
		p.callback	= callback;
		p.havetemplist	= list;
		p.Show();
	}

}
