/*
 * Shows the world cup team prediction result held on the shared world cup model. While the panel
 * is visible, it subscribes UpdateUI to the model's team-result event, so each update rewrites the
 * two win-count texts and the nickname list. OnHide removes the handler, so show and hide calls
 * must stay paired or handlers pile up. The ok button opens the personal prediction panel only
 * when a result has arrived.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackWorldCup;

public class WorldCupTeamPredictResultPanel : MyPanel2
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
		// Subscribing before the immediate refresh means later results re-render the panel. Each
		// show adds one handler, and the matching OnHide takes it away.
		_model.EventTeamResultUpdate += UpdateUI;
		UpdateUI();
	}
	
	//处理panel关闭时候的事件
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		_model.EventTeamResultUpdate -= UpdateUI;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		B2C_WORLDCUP_TEAM_PREDICT_RESULT data = _model.TeamPredictResult;
		if(data != null)
		{
			// my_win_num is nullable here, and a null value is shown as 0.
			SetText("text_my_win_num", Lang.GetString("预测盟主杯赛冠军:{0}", data.my_win_num ?? 0));

			SetText("text_total_win_num", Lang.GetString("预测盟主杯赛冠军:{0}", data.win_num));
			List list = this.FindChild<List>("content", false,true);
			list.UpdateItems<string>(data.arr_nick, OnInitNick,0);
		}
		else{
			
			// With no result, an empty list is passed so any names from an earlier result are
			// cleared.
			List list = this.FindChild<List>("content", false,true);
			list.UpdateItems<string>(new List<string>(), OnInitNick,0);
			
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitNick(GameObject item,string nick)
	{
		Text text = item.GetComponent<Text>();
		text.text = nick;
		
		// The current role's own nick is coloured with TAG_0, and every other nick uses
		// BUTTON_ITEM.
		if(nick != PluginMM.role.model.role.nick)
			text.color = TextStyleUtils.GetColor(TextStyleId.BUTTON_ITEM);
		else
			text.color = TextStyleUtils.GetColor(TextStyleId.TAG_0);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		
		switch(id)
		{
		case "btn_close":
			Hide();
			break;
		case "btn_ok":
			// Clicking ok before any result exists does nothing.
			if(_model.TeamPredictResult != null)
			{
				WorldCupMyTeamPredictPanel panel = new WorldCupMyTeamPredictPanel();
				panel.Show();
			}
			break;
		}
		
	}
}
