/*
 * Help panel for the world cup toplist that has no content of its own to refresh. Its only
 * behaviour is hiding itself when btn_close is clicked.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackWorldCup;

public class WorldCupToplistHelpPanel : MyPanel2
{
	private WorldCupModel _model;
	//初始化panel的子控件引用
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_model = PluginMM.worldcup.model;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
	}
	
	//处理panel关闭时候的事件
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{

	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Any id other than btn_close is ignored.
		switch(id)
		{
		case "btn_close":
			Hide();
			break;
		}
	}
}
