/*
 * Shows the model's news records in a scroll list that pages in 20-item windows. OnShow asks for
 * the first page (from -1, count 20) only while nothing is cached. Scrolling to an edge of the
 * matching scroll rect asks for the next or previous page, at most once per 3 seconds. Each reply
 * is merged into _news_info and shown in reversed order. A flowers-received event drops the cache
 * while hidden, or asks for a newer page and scrolls to the top if the list is already at its top.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine.EventSystems;
using PackPkCharm;

internal class Global_Charm_MyGame_MyInfo_NewsView_Logic : UILogic
{
	// 消息历史队列
	private CharmRecordInfo _news_info;
	// 请求数据CD
	private float _request_data_cd;
	// 下一次滚动类型
	private NextScrollType _next_scroll_type;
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
		_news_info = null;
		_request_data_cd = 0;
		_sr = gameObject.GetComponent<ScrollRect>();
		PluginMM.global_charm.model.OnGetMyNewsEvent += OnGetMyNews;
		PluginMM.global_charm.model.OnRecvFlowersEvent += OnRecvFlowers;
	}
	// 界面释放
	protected override void OnTerm()
	{
		PluginMM.global_charm.model.OnGetMyNewsEvent -= OnGetMyNews;
		PluginMM.global_charm.model.OnRecvFlowersEvent -= OnRecvFlowers;
		_news_info = null;
		_request_data_cd = 0;
	}
	// 窗口显示
	protected override void OnShow()
	{
		_next_scroll_type = NextScrollType.Reset;
		// Reset here so a Refresh left over from an earlier request cannot scroll a later reply.
		if(null == _news_info)
		{
			PluginMM.global_charm.model.SendGetMyNews(-1, 20);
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
		// Edge events from other scroll rects are ignored; the Up edge pages forward (1), the Down
		// edge pages back (-1).
		if(id != PathConsts.ACTIVITY_EX_SCROLLRECT)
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
	// 获取历史队列信息
	private void OnGetMyNews(CharmRecordInfo info)
	{
		// A reply that arrives while hidden is dropped, so a null cache is still fetched on the
		// next OnShow.
		if(false == Visible)
		{
			return;
		}
		bool is_first = null == _news_info;
		if(false == is_first)
		{
			_news_info.Combine(info);
		}
		else
		{
			_news_info = info;
		}
		// Clearing the cooldown lets the next edge scroll ask again at once.
		_request_data_cd = 0;
		_sr.SetExtraRange(null);
		CharmUtils.ShowRequestAnim(_list_anim, false, false);
		// The copy keeps Reverse from reordering the cached item_list.
		List<CharmRecordItem> news_list = new List<CharmRecordItem>(_news_info.item_list);
		news_list.Reverse();
		_list.UpdateItems(news_list, CharmUtils.UpdateItem);
		mygui_ext.SetActive(_sr.gameObject, "empty", news_list.Count == 0);
		// The first load jumps to the top with false; a Refresh reply moves there with true;
		// ordinary paging keeps the position.
		if(true == is_first)
		{
			_list.MoveToFirst(false);
		}
		else if(_next_scroll_type == NextScrollType.Refresh)
		{
			_list.MoveToFirst(true);
		}
		_next_scroll_type = NextScrollType.Reset;
	}
	// 请求队列数据              
	private void RequestDataList(int dir)
	{
		if(null == _news_info)
		{
			return;
		}
		// Paging back needs HasPrevDatas and paging forward needs HasNextDatas against
		// my_news_num; dir 0 passes both checks.
		bool has_prev_data = dir >= 0 ? true : _news_info.HasPrevDatas();
		if(has_prev_data == false)
		{
			return;
		}
		bool has_next_data = dir <= 0 ? true : _news_info.HasNextDatas(PluginMM.global_charm.model.my_news_num);
		if(has_next_data == false)
		{
			return;
		}
		if(Time.time < _request_data_cd)
		{
			return;
		}
		_request_data_cd = Time.time + 3f;
		// For example, from 41 gives 21 back or 61 forward, and from 11 paging back gives -9,
		// clamped to 1.
		int from = _news_info.from;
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
		PluginMM.global_charm.model.SendGetMyNews(from, 20);
		// With dir 0 the request is sent without an extra range or an animation.
		if(dir == 0)
		{
			return;
		}
		// Both the extra range and the animation are cleared again in OnGetMyNews.
		CharmUtils.SetRequestExtraRange(_sr, dir, true, 46);
		CharmUtils.ShowRequestAnim(_list_anim, (dir > 0), (dir < 0));
	}
	// 收到数据响应
	private void OnRecvFlowers()
	{
		if(false == Visible)
		{
			// Dropping the cache while hidden makes the next OnShow fetch from the start.
			_news_info = null;
			return;
		}
		if(_sr.IsAtTop == false)
		{
			return;
		}
		// If RequestDataList refuses the request, this flag stays set until the next reply or
		// OnShow.
		_next_scroll_type = NextScrollType.Refresh;
		RequestDataList(1);
	}
}
