/*
 * Client-side cache and network handlers for the gang storage. Send methods build request packets
 * and send them through PluginApp.network, and OnAppInit registers the Recv methods for the
 * matching server opcodes. Storage entries from replies are copied into entity.GangStorageInfo
 * objects and grouped in StorageList by the prof of their equipment base record, with duplicate
 * ids skipped. Counters are overwritten from each reply. Buy, cancel-sale and clear replies drop
 * the entry locally and then re-request that prof's current page, whose reply raises
 * OnUpdateStorage.
 */
using UnityEngine;
using entity;
using System.Collections.Generic;
using System;
using PackGangStorage;

public class GangStorageModel:Model {

	public event Action OnUpdateStorage;
	public event Action<B2C_GANG_STORAGE_LOG_GET> OnStorageLog; 
	public GangStorageControl control;
	
	/// <summary>
	/// Each handler is registered together with the protobuf type its packet is decoded into.
	/// </summary>
	public override void OnAppInit()
	{		
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_STORAGE_GET, (OpcodeMap.NetPackProbufCallback)RecvGetStorage,typeof(B2C_GANG_STORAGE_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_STORAGE_SALE_SUC, (OpcodeMap.NetPackProbufCallback)RecvSellItem,typeof(B2C_GANG_STORAGE_SALE_SUC));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_STORAGE_BUY_SUC, (OpcodeMap.NetPackProbufCallback)RecvBuyItem,typeof(B2C_GANG_STORAGE_BUY_SUC));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_STORAGE_UNSALE_SUC, (OpcodeMap.NetPackProbufCallback)RecvCancelSell,typeof(B2C_GANG_STORAGE_UNSALE_SUC));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_STORAGE_LOG_GET,(OpcodeMap.NetPackProbufCallback)RecvGetLog,typeof(B2C_GANG_STORAGE_LOG_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_STORAGE_CLEAR_SUC,(OpcodeMap.NetPackProbufCallback)RecvClearItems,typeof(B2C_GANG_STORAGE_CLEAR_SUC));
	}
	
	/// <summary>
	/// Only the cached items and page indexes are reset here; total_num, my_put_num, max_size and
	/// memberSize keep their last values.
	/// </summary>
	public override void OnRestart()
	{
		ClearStorage();
	}
	
	/// <summary>
	/// One page index per prof, each starting at 1. SendGetStorage indexes this array by prof, so
	/// any prof outside 0–3 throws IndexOutOfRangeException.
	/// </summary>
	public int[] cur_pageids = new int[] { 1, 1, 1, 1 };
	
	//帮派仓库所有的物品缓存
	public Dictionary<int,List<entity.GangStorageInfo>> StorageList = new Dictionary<int,List<entity.GangStorageInfo>>();
	
	//帮派仓库存储的最大数量
	public int max_size = 0;
	
	//帮派成员数量
	public int memberSize = 0;
	
	public void ClearStorage()
	{
		StorageList.Clear();
		cur_pageids[0]=1;
		cur_pageids[1]=1;
		cur_pageids[2]=1;
		cur_pageids[3]=1;
	}
	
	//总共的物品个数
	public int total_num = 0;
	public int getStorgeItemnum()
	{
		return total_num;
	}
	//自己放的物品个数
	//每页个数
	public int cur_page_num=0;
	public int my_put_num=0;
	public int GetMyItemNum()
	{
		return my_put_num;
	}
	
	
	/// <summary>
	/// A linear scan that matches on id only, so each insert costs time proportional to the list
	/// length.
	/// </summary>
	bool haveSameItem(List<entity.GangStorageInfo> itemlist,entity.GangStorageInfo iteminfo)
	{
		for (int i=0;i<itemlist.Count;++i) 
		{
			if(itemlist[i].id==iteminfo.id)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Items are bucketed by the prof of their equipment base record, not by anything in the packet
	/// itself. If an id is already in the bucket, the first copy is kept and the new one is
	/// dropped.
	/// </summary>
	void addOneItemToStorage(entity.GangStorageInfo iteminfo)
	{
		EquipBase equipbase = DB.EquipBaseMap[iteminfo.equip_id];
        bool exist = StorageList.ContainsKey(equipbase.prof);
        List<entity.GangStorageInfo> list;
        if (exist == false)
		{
            list = new List<entity.GangStorageInfo>();
            StorageList.Add(equipbase.prof, list);
		}
	    else
	    {
	        list = StorageList[equipbase.prof];
	    }

	    bool isSame = haveSameItem(list,iteminfo);
	    if (!isSame)
	    {
	        list.Add(iteminfo);
	    }
	}
	
	
	
	
	//获取指定类型的物品，
	public void SendGetStorage(int prof,bool addpage = false)
	{
	    // When addpage is set, the index advances before the request goes out. For example, page 1
	    // becomes a request for page 2. RecvGetStorage appends to the existing bucket, so pages
	    // accumulate rather than replace each other.
	    if (addpage)
	    {
	        cur_pageids[prof]++;
        }
	    // Cleared here and refilled only when the reply arrives.
	    cur_page_num = 0;
	    int page = cur_pageids[prof];

        C2B_GANG_STORAGE_GET data = new C2B_GANG_STORAGE_GET();
		data.prof = (ushort)prof;
		data.page_id = (ushort)page;

        
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_STORAGE_GET, data);
	}
	
	
	
	public void RecvGetStorage(object obj)
	{
		B2C_GANG_STORAGE_GET ret = obj as B2C_GANG_STORAGE_GET;
		// A null item list is tolerated, but the .Value reads below need count, total_count and
		// member_cnt to be set in the reply.
		if (ret.gang_storages != null)
		{
			for (int i =0;i<ret.gang_storages.Count;++i) 
			{
				entity.GangStorageInfo storageitem = new entity.GangStorageInfo();
                ConvertUtils.CopyProbufFields(ret.gang_storages[i], storageitem);

				addOneItemToStorage(storageitem);
			}
		}
		cur_page_num = ret.count.Value;
		total_num = ret.total_count.Value;
		
		max_size = (int)ret.gang_size;
		memberSize = (int)ret.member_size;
		my_put_num = ret.member_cnt.Value;
		if (OnUpdateStorage!=null) 
		{
			OnUpdateStorage();
		}
		
		
	}
	
	
	

	public void SendSellItem(List<SaleInfo> saleitems)
	{
		C2B_GANG_STORAGE_SALE data = new C2B_GANG_STORAGE_SALE();
		data.sale_info = saleitems;
		
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_STORAGE_SALE, data);
	}
	
	
	public void RecvSellItem(object obj)
	{
		B2C_GANG_STORAGE_SALE_SUC ret = obj as B2C_GANG_STORAGE_SALE_SUC;
		
		// Only the member who acted sees the tip. Replies caused by other members still update the
		// counters and cache.
		if(ret.cid ==PluginMM.role.model.role.id)
		{
			BaseMM.notice.ShowTip(Lang.GetString("storage_sellsuc"));
		}
		
		total_num = ret.total_count;
		my_put_num = ret.member_cnt;
		
		// With no items in the reply, the method returns before OnUpdateStorage. The counters
		// above still change, but listeners are not told.
		if (ret.gang_storage == null) 
		{
			return;
		}
		
		for (int i=0;i<ret.gang_storage.Count;++i) 
		{
			entity.GangStorageInfo storageitem = new entity.GangStorageInfo();
            ConvertUtils.CopyProbufFields(ret.gang_storage[i], storageitem);

			addOneItemToStorage(storageitem);
		}
		
		if (OnUpdateStorage!=null) 
		{
			OnUpdateStorage();
		}
	}
	
	
	
	//帮派仓库物品ID,商品ID
	public void SendBuyItem(int storgeid,int itemid,int price)
	{
		C2B_GANG_STORAGE_BUY data = new C2B_GANG_STORAGE_BUY();
		// The int arguments are cast to uint, so a negative value wraps to a large number.
		data.id = (uint)storgeid;
        data.equip_id = (uint) itemid;
		data.price = (uint)price;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_STORAGE_BUY, data);
	}
	
	
	public void RecvBuyItem(object obj)
	{
		B2C_GANG_STORAGE_BUY_SUC ret = obj as B2C_GANG_STORAGE_BUY_SUC;
		
		if(ret.cid ==PluginMM.role.model.role.id)
		{
			BaseMM.notice.ShowTip(Lang.GetString("storage_buysuc"));
		}
		total_num = ret.total_count;
		//自己的物品个数减1
		my_put_num = ret.member_cnt;
		removeItem((int)ret.id);

	}
	
	
	/// <summary>
	/// Searches every prof bucket for the id. Returning right after RemoveAt ends the loops, so at
	/// most one entry is removed and the enumeration stops before it could continue over a changed
	/// list. The matching prof's current page is then re-requested without advancing. If no entry
	/// matches, nothing is sent.
	/// </summary>
	public void removeItem(int id)
	{
		foreach (var item in StorageList) 
		{
			for(int i=0;i<item.Value.Count;++i)
			{
				if(item.Value[i].id == id)
				{
					var equipbase = DB.EquipBaseMap[item.Value[i].equip_id];
					item.Value.RemoveAt(i);
					SendGetStorage(equipbase.prof,false);
					return;
				}
			}
		}	
	}
	
	
	public void SendCancelSell(int id)
	{
		C2B_GANG_STORAGE_UNSALE data = new C2B_GANG_STORAGE_UNSALE();
		data.id = (uint)id;

		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_STORAGE_UNSALE, data);
	}
	
	
	public void RecvCancelSell(object obj)
	{
		B2C_GANG_STORAGE_UNSALE_SUC ret = obj as B2C_GANG_STORAGE_UNSALE_SUC;
		
		if(ret.cid ==PluginMM.role.model.role.id)
		{
			BaseMM.notice.ShowTip(Lang.GetString("storage_cancelsell"));
		}
		
		// No event is raised here. Listeners are refreshed through the page re-request that
		// removeItem sends when it finds the entry.
		removeItem((int)ret.id);
		total_num = ret.total_count;
		
		//自己的物品个数减1
		my_put_num = ret.member_cnt;
		
	}
	
	
	
	public void SendClearItems(int id)
	{
		C2B_GANG_STORAGE_CLEAR data = new C2B_GANG_STORAGE_CLEAR();
		data.id = (uint)id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_STORAGE_CLEAR, data);
	}
	
	public void RecvClearItems(object obj)
	{
		B2C_GANG_STORAGE_CLEAR_SUC ret = (obj as B2C_GANG_STORAGE_CLEAR_SUC);
		if(ret.cid ==PluginMM.role.model.role.id)
		{
			BaseMM.notice.ShowTip(Lang.GetString("storage_clearitems"));
		}
		// Follows the same path as a cancelled sale: remove locally, re-request the page, then
		// overwrite the counters.
		removeItem((int)ret.id);
		total_num = ret.total_count;
		
		//自己的物品个数减1
		my_put_num = ret.member_cnt;
	}
	
	
	
	public void SendGetLog()
	{
		C2B_GANG_STORAGE_LOG_GET data = new C2B_GANG_STORAGE_LOG_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_STORAGE_LOG_GET, data);

		
		
	}
	
	
	/// <summary>
	/// The log is handed to listeners as received and is not cached in this model.
	/// </summary>
	public void RecvGetLog(object obj)
	{
		B2C_GANG_STORAGE_LOG_GET ret = obj as B2C_GANG_STORAGE_LOG_GET;
		if(OnStorageLog!=null)
		{
			OnStorageLog(ret);
		}
		
		
	}
	
	
	
}
