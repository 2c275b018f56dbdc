/*
 * Shows the player's sent records in a scroll list that pages in 20-item windows, like the news
 * view. OnShow asks for the first page (from -1, count 20) only while nothing is cached. Edge
 * scrolls on the history scroll rect request the next or previous page, at most once per 3
 * seconds. Each reply is merged with Combine and shown in reversed order. Giving flowers clears
 * the cache, and only the first load scrolls the list to its first item.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine.EventSystems;
using PackPkCharm;

internal class Global_Charm_MyGame_MySends_SendsView_Logic : UILogic
{
	// 消息发送队列
	private CharmRecordInfo _sends_info;
	// 数据请求CD
	private float _request_data_cd;
	// 滑动组件
	private ScrollRect _sr;
	// 列表组件
	private List _list;
	// 列表组件加载动画
	private GameObject _list_anim;

	// 界面初始化
	protected override void OnInit()
	{
		_list = FindChild<List>("List");
		_list_anim = FindChild("list_anim");
		_sends_info = null;
		_request_data_cd = 0;
		_sr = gameObject.GetComponent<ScrollRect>();
		PluginMM.global_charm.model.OnGetMySendsEvent += OnGetMySends;
		PluginMM.global_charm.model.OnGiveFlowersEvent += OnSendFlowers;
	}

	// 送出鲜花,清空数据
	private void OnSendFlowers(PKB2C_GIVE_CHARM_PK data)
	{
		// 清空数据
		_sends_info = null;
		_request_data_cd = 0;
	}
	// 界面释放
	protected override void OnTerm()
	{
		PluginMM.global_charm.model.OnGetMySendsEvent -= OnGetMySends;
		PluginMM.global_charm.model.OnGiveFlowersEvent -= OnSendFlowers;
		_sends_info = null;
		_request_data_cd = 0;
	}
	// 窗口显示
	protected override void OnShow()
	{
		if(null == _sends_info)
		{
			PluginMM.global_charm.model.SendGetMySends(-1, 20);
			CharmUtils.ShowRequestAnim(_list_anim, false, true);
		}
		else
		{
			_sr.SetExtraRange(null);
			CharmUtils.ShowRequestAnim(_list_anim, false, false);
		}
	}
	// 窗口隐藏
	protected override void OnHide()
	{
	}
	// 界面滚动到边界事件
	protected override void OnScrollReachEdge(string id, MoveDirection dir)
	{
		if(id != PathConsts.HISTORY_EX_SCROLLRECT)
		{
			return;
		}
		if(dir == MoveDirection.Up)
		{
			RequestDataList(1);
		}
		if(dir == MoveDirection.Down)
		{
			RequestDataList(-1);
		}
	}
	// 获取最近发送消息响应
	private void OnGetMySends(CharmRecordInfo info)
	{
		// A reply that arrives while hidden is dropped; the cache stays as it was.
		if(false == Visible)
		{
			return;
		}
		// The first reply becomes the cache; later replies are merged into it.
		bool is_first = null == _sends_info;
		if(false == is_first)
		{
			_sends_info.Combine(info);
		}
		else
		{
			_sends_info = info;
		}
		_request_data_cd = 0;
		_sr.SetExtraRange(null);
		CharmUtils.ShowRequestAnim(_list_anim, false, false);
		// The copy keeps Reverse from reordering the cached item_list.
		List<CharmRecordItem> send_list = new List<CharmRecordItem>(_sends_info.item_list);
		send_list.Reverse();
		_list.UpdateItems(send_list, CharmUtils.UpdateItem);
		mygui_ext.SetActive(_sr.gameObject, "empty", send_list.Count == 0);
		// Only the first load moves the list; page replies keep the scroll position.
		if(true == is_first)
		{
			_list.MoveToFirst(false);
		}
	}
	// 请求队列数据              
	private void RequestDataList(int dir)
	{
		if(null == _sends_info)
		{
			return;
		}
		// Paging back needs HasPrevDatas; paging forward needs HasNextDatas against my_sends_num.
		bool has_prev_data = dir >= 0 ? true : _sends_info.HasPrevDatas();
		if(has_prev_data == false)
		{
			return;
		}
		bool has_next_data = dir <= 0 ? true : _sends_info.HasNextDatas(PluginMM.global_charm.model.my_sends_num);
		if(has_next_data == false)
		{
			return;
		}
		// This 3-second cooldown is cleared early when a reply arrives.
		if(Time.time < _request_data_cd)
		{
			return;
		}
		_request_data_cd = Time.time + 3f;
		// For example, from 21 gives 1 back and 41 forward; from 5 paging back gives -15, clamped
		// to 1.
		int from = _sends_info.from;
		if(dir < 0)
		{
			from = from - 20;
			if(from < 1)
			{
				from = 1;
			}
		}
		else if(dir > 0)
		{
			from = from + 20;
		}
		PluginMM.global_charm.model.SendGetMySends(from, 20);
		if(dir == 0)
		{
			return;
		}
		// OnGetMySends clears this extra range and the loading animation again.
		CharmUtils.SetRequestExtraRange(_sr, dir, true, 46);
		CharmUtils.ShowRequestAnim(_list_anim, (dir > 0), (dir < 0));
	}
}
