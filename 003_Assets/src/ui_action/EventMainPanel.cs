/*
 * Panel that lists event play modes, with a money bar for gold, silver and bind gold. On show it
 * subscribes to the model's main-info event, asks the server for main info and draws whatever the
 * model already holds. Each reply redraws the list. UpdateItem names every row "do_go_<id>", and
 * the click handler and the countdown coroutine both find rows by that name. Clicking a row asks
 * for that mode's sub info. Each unexpired row gets one countdown task, which asks for main info
 * again once its end time passes.
 */
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventMainPanel : mygui2.MyPanel2
{
	MoneyBarLogic m_moneybar;
	public EventWanfaModel _model;

	protected override void OnInit ()
	{			
		m_moneybar = new MoneyBarLogic(this);
		m_moneybar.MoneyMask = MoneyMask.Gold|MoneyMask.Silver|MoneyMask.BindGold;
		_model = PluginMM.eventwanfa.model;
	}
		
	void HandleOnRecvMainInfo ()
	{
		UpdateUI ();
	}

	protected override void OnShow ()
	{
		// Subscribed here and removed in OnHide, so a hidden panel is not redrawn by replies.
		PluginMM.eventwanfa.model.OnRecvMainInfo += HandleOnRecvMainInfo;		
		_model.SendC2M_EVENT_WANFA_MAIN ();		
		// If _main_info is still null, nothing is drawn until HandleOnRecvMainInfo runs on the
		// reply.
		UpdateUI ();
	}
		
	void HandleOnRecvWanfaSubInfo ()
	{
	}


	protected override void OnHide ()
	{
		PluginMM.eventwanfa.model.OnRecvMainInfo -= HandleOnRecvMainInfo;
	}

	protected override void OnClick (string id)
	{
		if (id.StartsWith ("do_go_")) {
			// The sender carries the brief that UpdateItem stored with SetData.
			var wanfa = _cur_sender.FindData<PackEventWanfa.EventWanfaBrief> ();
			var wanfa_id = wanfa.event_wanfa_id;
			_model.cur_wanfa_id = wanfa_id;
			_model.SendC2M_EVENT_WANFA_SUB(wanfa.event_wanfa_id);
			PlayEffect(UIEffectType.EF_UIClick, FindChild("do_go_" + wanfa.event_wanfa_id).FindChild("bg2")); //实例化一个特效
		}
	}

	void UpdateUI ()
	{
		UnityEngine.UI.List lx;
		List<PackEventWanfa.EventWanfaBrief> ld;
		if (_model._main_info != null) {
			lx = this.FindChild<UnityEngine.UI.List> ("list_bagua");
			ld = _model._main_info.data;
			lx.UpdateItems(ld,UpdateItem);
		}
	}

	void UpdateItem (UnityEngine.GameObject item, PackEventWanfa.EventWanfaBrief data)
	{
		// This name is what OnClick matches and what _UpdateTime uses to find the row's
		// "table_run" child.
		item.name = "do_go_" + data.event_wanfa_id;
		item.SetData(data);
		GameObject effName = item.FindChild ("bg2");
		// bg2 is cleared before the sort_id 2 effect may be played again, so redraws start from no
		// effect.
		ClearEffect (effName); //清空特效
		// Unfinished rows show bg<sort_id>, finished rows show sz<sort_id>; sort_id 2 unfinished
		// loads ".../bg2" and plays the extra effect.
		if (!data.is_finish) {
			item.FindChild("icon").SetActive( false );
			item.FindChild("bg2").SetActive( true );
			item.FindChild("bg2").SetRawImage( "map/main_entry_memu_huodongouyu/bg" + data.sort_id );
			if (data.sort_id == 2) {
				PlayEffect (UIEffectType.EF_XinShouJinQiang, item.FindChild ("bg2")); //实例化一个特效
			}
		} else {
			item.FindChild("icon").SetActive( true );
			item.FindChild("bg2").SetActive( false );
			item.FindChild("icon").SetRawImage( "map/main_entry_memu_huodongouyu/sz" + data.sort_id );
		}
		int now = TimeUtils.GetServerTimeSec();
		// An expired row only shows the loading text and gets no countdown.
		if( now > data.end_time ){
			item.FindChild("loading_txt").SetText( "sys_notice_loading" );
			return;
		}
		// The task name is keyed by mode id, so redraws do not start a second countdown for the
		// same row.
		var is_runing = IsTaskRuning( "table_run_"+data.event_wanfa_id );
		if (!is_runing) {
			StartTask( "table_run_"+data.event_wanfa_id, _UpdateTime( data.event_wanfa_id,data.end_time ) );
		}
	}

	IEnumerator _UpdateTime (int event_wanfa_id,int end_time)
	{
		GameObject item;
		int last_time;
		// The row's text object is looked up once, when the coroutine starts.
		item = this.FindChild( "do_go_" + event_wanfa_id + "/table_run");
		while (true) {
			// For example, end_time 1000 at server time 940 gives 60 seconds to format.
			last_time = end_time - TimeUtils.GetServerTimeSec();
			if( last_time <= 0 ){
				item.SetText( "sys_notice_loading" );
				// Re-requesting main info lets the reply redraw the list with fresh end times.
				_model.SendC2M_EVENT_WANFA_MAIN();
				yield break;
			}
			item.SetText( TimeUtils.Format_Time_By_Seconds( last_time,true));  
			yield return 500;
		}
	}

	/// <summary>
	/// Shows the panel.
	/// </summary>
	/// <returns>The panel.</returns>
	public static EventMainPanel ShowPanel()
	{
		EventMainPanel panel;
		panel = new EventMainPanel();
		panel.Show();
		return panel;
	}
}
