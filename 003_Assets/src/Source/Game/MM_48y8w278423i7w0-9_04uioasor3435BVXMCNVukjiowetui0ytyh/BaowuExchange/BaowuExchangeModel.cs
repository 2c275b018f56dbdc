/*
 * Keeps the client's copy of the exchange offers in step with the server. At app init it registers
 * handlers for two server replies. SendGetBWExchangeInfo sends the cached refresh time. The info
 * reply either replaces the cached offers and time or leaves them alone, and in both cases it
 * raises BWExhItemUpdateEvent. SendExchange sends the chosen offer's ids, and its reply marks that
 * offer exchanged, raises BWExchangeOKEvent and shows a tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 兑换模型
/// </summary>
public class BaowuExchangeModel : Model
{
	/// <summary>
	/// 控制
	/// </summary>
	public BaowuExchangeControl control;
	
	/// <summary>
	/// 兑换列表
	/// </summary>
	public Dictionary<int, entity.BWExchangeItem> bw_exchange_item_dic = new Dictionary<int, entity.BWExchangeItem>();
	/// <summary>
	/// 刷新时间
	/// </summary>
	public int items_ref_time = 0;
	public event Action BWExhItemUpdateEvent;
	public event Action BWExchangeOKEvent;

	/// <summary>
	/// 用于初始化应用层Control的接口
	/// </summary>
	public override void OnAppInit()
	{
		// Each reply is routed here by opcode and parsed as the listed packet type, then handed in
		// as an object.
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_BW_EXCHANGE_GET_INFO, RecvBWExchangeInfo, typeof(PackBWExchange.M2C_BW_EXCHANGE_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN, RecvExchangeOK, typeof(PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN));
		return;
	}

	public override void OnRestart()
	{
		// After a restart the next request carries time 0, with an empty cache.
		bw_exchange_item_dic.Clear();
		items_ref_time = 0;
	}

	/// <summary>
	/// 请求兑换界面信息
	/// </summary>
	public void SendGetBWExchangeInfo()
	{
		var proto = new PackBWExchange.C2M_BW_EXCHANGE_GET_INFO();
		// This is 0 until the first reply that carries items, and again after a restart.
		proto.ref_time = items_ref_time;
		PluginApp.network.SendProbuf( OpCodes_C2S.C2M_BW_EXCHANGE_GET_INFO, proto );
	}


	/// <summary>
	/// 兑换界面信息返回
	/// </summary>
	private void RecvBWExchangeInfo(object obj)
	{
		PackBWExchange.M2C_BW_EXCHANGE_GET_INFO proto = obj as PackBWExchange.M2C_BW_EXCHANGE_GET_INFO;
		if(proto == null)
			return;
		// A reply without items keeps the cached offers and refresh time, but listeners are still
		// told to redraw.
		if(proto.items == null)
		{
			if(BWExhItemUpdateEvent != null)
				BWExhItemUpdateEvent();
			return;
		}
		else
		{
			// The cache is cleared before refilling, so offers missing from the new reply drop
			// out. Two items with the same id in one reply would make Add throw.
			bw_exchange_item_dic.Clear();
			foreach(var item in proto.items)
			{
				entity.BWExchangeItem dst_item = new entity.BWExchangeItem();
				ConvertUtils.CopyProbufFields(item, dst_item);
				bw_exchange_item_dic.Add(dst_item.id, dst_item);
			}

			// The time is stored only when a list arrives, so the next request sends it back.
			items_ref_time = proto.ref_time;
		}
		if(BWExhItemUpdateEvent != null)
			BWExhItemUpdateEvent();
	}

	/// <summary>
	/// 刷新
	/// </summary>
	public void SendRefresh(bool is_use_gold)
	{
		var proto = new PackBWExchange.C2M_BW_EXCHANGE_REFRESH();
		proto.is_use_gold = is_use_gold;
		PluginApp.network.SendProbuf( OpCodes_C2S.C2M_BW_EXCHANGE_REFRESH, proto );
	}

	/// <summary>
	/// 请求兑换
	/// </summary>
	public void SendExchange(entity.BWExchangeItem item)
	{
		var proto = new PackBWExchange.C2M_BW_EXCHANGE_DUIHUAN();
		proto.id = item.id;
		proto.need_eid = item.need_eid;
		proto.get_eid = item.get_eid;
		PluginApp.network.SendProbuf( OpCodes_C2S.C2M_BW_EXCHANGE_DUIHUAN, proto );
	}

	/// <summary>
	/// 兑换结果
	/// </summary>
	private void RecvExchangeOK(object obj)
	{
		PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN proto = obj as PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN;
		// An id that is not cached changes nothing here, but the event and the tip still fire.
		if(bw_exchange_item_dic.ContainsKey(proto.id))
		{
			var item = bw_exchange_item_dic[proto.id];
			item.is_exh = 1; 
		}

		if(BWExchangeOKEvent != null)
			BWExchangeOKEvent();

		string text = Lang.GetString("exchange-ok");
		BaseMM.notice.ShowTip(text, false, false);
	}

	
}
