/*
 * Client-side model for the wedding-ceremony feature: it keeps the ceremony orders, invitation
 * counts, applicant lists and red-dot state that the server sends, and it builds the requests that
 * go back to the server. Each Send method builds a protobuf message and sends it through
 * PluginApp.network. OnAppInit registers the matching Recv handlers. Handlers overwrite the public
 * fields, then raise OnOrderingUpdate, OnInviteListUpdate, OnApplyListUpdate or OnRedFlagUpdate so
 * views can refresh. Some replies depend on state saved by the earlier request: req_wedid for
 * apply replies, and operate_type with operate_cid for approve or reject replies. The Send call
 * must therefore come before its reply is handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class WeddingModel : Model
{  
	
	/// <summary>
	/// Used by the receive handlers to show and hide panels, so it must be assigned before any of
	/// those replies arrive.
	/// </summary>
	public WeddingControl control;
	public List<entity.WeddingOrder> orderlist=new List<entity.WeddingOrder>();//展示的仪式信息
	/// <summary>
	/// Stays null until the first invitation-info reply, which is why isInvited checks for null.
	/// </summary>
	public List<uint> invited_cidlist;//已邀请列表
	public int remain_invite_cardnum = 0;//剩余邀请函数数量
	public int total_cardnum = 0;//总邀请函数数量
	/// <summary>
	/// Set to the last order in the list whose male or female cid equals the current role id, or
	/// null when none matches.
	/// </summary>
	public entity.WeddingOrder my_orderinfo;//我举办的仪式信息
	public List<PackWedding.WeddingApply> applylist;//请求加入的人物信息
	public List<PackWedding.WeddingGift> giftlist;//送的礼物
	public bool all_notpermit;//申请列表是否一键拒绝
	public bool all_permit = true;//申请列表是否一键同意

	
	public event Action OnOrderingUpdate;
	public event Action OnInviteListUpdate;
	public event Action OnApplyListUpdate;
	
	/// <summary>
	/// Saved by SendApplyReq so that RecvApplyReq can reopen the panel for the same ceremony.
	/// </summary>
	private int req_wedid = 0;//请求加入的仪式ID
	
	private int operate_type;//1、2：单独处理；3：一键拒绝；4：一键同意
	private int operate_cid = 0;//0表示一键拒绝或同意
	

	//--------------
	public bool wedding_start_flag;//仪式开始时被拉进场景提示“仪式马上开始”
	public bool other_invite_flag;//别人邀请自己的标志
	public entity.WeddingOrder invite_orderinfo = null;//收到的别人的邀请函的对象

	//--------------
	public List<PackWedding.WeddingRedflags> redflaglist;//红皤


    /// <summary>
    /// Binds each server opcode to its handler and the protobuf type it is parsed into; handlers
    /// never run unless this registration happens first.
    /// </summary>
    public override void OnAppInit()
	{
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_REDFLAG_INFO, new OpcodeMap.NetPackProbufCallback(RecvRedFlagUpdate), typeof(PackWedding.B2C_WEDDING_REDFLAG_INFO));

		OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_GET_APPLIES, new OpcodeMap.NetPackProbufCallback(RecvApplyList), typeof(PackWedding.B2C_WEDDING_GET_APPLIES));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_SEND_INVITE, new OpcodeMap.NetPackProbufCallback(RecvInvite), typeof(PackWedding.B2C_WEDDING_SEND_INVITE));
        
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_ORDER, new OpcodeMap.NetPackProbufCallback(RecvOrdringreq), typeof(PackWedding.B2C_WEDDING_ORDER));
        
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_INVITATION_INFO, new OpcodeMap.NetPackProbufCallback(RecvGetInviteInfo), typeof(PackWedding.B2C_WEDDING_INVITATION_INFO));
       
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_GET_ORDERINFO, new OpcodeMap.NetPackProbufCallback(RecvGetOrdringInfo), typeof(PackWedding.B2C_WEDDING_GET_ORDERINFO));

		OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_OPT, new OpcodeMap.NetPackProbufCallback(RecvSetApply), typeof(PackWedding.B2C_WEDDING_OPT));

		OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_BEGIN, new OpcodeMap.NetPackProbufCallback(RecvEnterInfo), typeof(PackWedding.B2C_WEDDING_BEGIN));

		OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_ORDER_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvUpdateOrdringInfo), typeof(PackWedding.B2C_WEDDING_ORDER_UPDATE));

		OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_SEND_INVITE_2_OTHER, new OpcodeMap.NetPackProbufCallback(RecvOtherInvite), typeof(PackWedding.B2C_WEDDING_SEND_INVITE_2_OTHER));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_APPLY, new OpcodeMap.NetPackProbufCallback(RecvApplyReq), typeof(PackWedding.B2C_WEDDING_APPLY));
    }


    /// <summary>
    /// Only the player's own order is reset here; orderlist and the other lists keep their contents
    /// until the next server reply replaces them.
    /// </summary>
    public override void OnRestart()
    {
        my_orderinfo = null;
    }
    #region
    void updateRedFlag()
	{


	}
	#endregion






	#region 对结婚仪式基础配置表的操作
	//根据结婚仪式类型获取结婚仪式配置信息
	public entity.Wedding getWeddingConf(int type)
	{
		return DB.WeddingList.Find(delegate(entity.Wedding x) {
			return x.type == type;
		});
	}
	#endregion


	
	/// <summary>
	/// 获取某个礼堂的仪式信息
	/// </summary>
	/// <param name="weddingid">礼堂id</param>
	/// <returns></returns>
	
	public entity.WeddingOrder GetWeddingInfo(int weddingid)
	{
		// Returns the first order with that id, or null when the current list has none.
		return orderlist.Find(delegate (entity.WeddingOrder x) { return x.weding_id == weddingid; });	
	}
	
	/// <summary>
	/// 是否已邀请过某个玩家
	/// </summary>
	/// <param name="cid">玩家的色子ID</param>
	/// <returns></returns>
	public bool isInvited(uint cid)
	{
		// Before the first RecvGetInviteInfo, no one counts as invited.
		if(invited_cidlist != null)
		{
			return invited_cidlist.Contains(cid);
		}
		else
		{
			return false;
		}
	}
		
	/// <summary>
	/// 获取服务器时间在仪式时间范围内的正在举办的礼堂仪式信息
	/// </summary>
	/// <returns></returns>
	public entity.WeddingOrder GetCurWeddingInfo()
	{
		entity.WeddingOrder curinfo = null;
		int curtime = TimeUtils.GetServerTimeSec();
			
		for(int i=0;i<orderlist.Count;i++)
		{
			// Both bounds are strict, so an order with start 100 and end 200 only matches at
			// server times 101 to 199. Status is not checked, and the first match in list order is
			// returned.
			if(curtime > orderlist[i].start_time)
			{
				if(curtime < orderlist[i].end_time)
				{
					curinfo = orderlist[i];
					break;
				}
			}
		}
			
		return curinfo;
	}
		
	/// <summary>
	/// 服务器时间是否在某个已确认仪式的时间范围内
	/// </summary>
	/// <returns></returns>
	public bool IsWeddingCanEnter()
	{
		int curtime;
			
		bool ret = false;
		entity.WeddingOrder weddinginfo;
			
		curtime = TimeUtils.GetServerTimeSec();
		for(int i=0;i<orderlist.Count;i++)
		{
			// Unlike GetCurWeddingInfo, only status-2 orders count, and both bounds are inclusive:
			// with start 100 and end 200, times 100 and 200 both return true.
			if(orderlist[i].order_status == 2)
			{
				weddinginfo = orderlist[i] as entity.WeddingOrder;
						
				if(weddinginfo.start_time <= curtime && (weddinginfo.end_time >= curtime))
				{
					ret = true;
					return ret;
				}
			}
		}
			
		return ret;

	}
		
	/// <summary>
	/// 获取还没有结束的仪式列表
	/// </summary>
	/// <returns></returns>
	/// 
	public List<entity.WeddingOrder> GetCanEnterOrderList()
	{
		// Reads the list through PluginMM.wedding.model rather than this instance's field.
		List<entity.WeddingOrder> allue = PluginMM.wedding.model.orderlist;
		// A null or empty list is returned unchanged. Otherwise a new list holding only status-2
		// orders is returned, so changes to the result do not touch the stored list.
		if(allue != null && allue.Count > 0)
		{
			//只显示匹配确认中的仪式
			allue = allue.Where(x=> x.order_status == 2).ToList();

		}
			
		return allue;
	}
		
	#region 加载某个结婚仪式信息操作
	/// <summary>
	/// 加载结婚仪式详情
	/// </summary>
	public void SendGetOrdringInfo()
	{
		PackWedding.C2B_WEDDING_GET_ORDERINFO probuf = new PackWedding.C2B_WEDDING_GET_ORDERINFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_GET_ORDERINFO, probuf);
	}
	
	public void RecvGetOrdringInfo(object obj)
	{
		PackWedding.B2C_WEDDING_GET_ORDERINFO packdata = obj as PackWedding.B2C_WEDDING_GET_ORDERINFO;
				
        int roleid = PluginMM.role.model.role.id;
				
		// The list and the player's order are cleared before the null check, so a reply without
		// orders leaves both empty and raises no update event.
		orderlist.Clear();
		my_orderinfo = null;
				
		if(packdata.orders != null)
		{
			for(int i=0;i<packdata.orders.Count;i++)
			{

				entity.WeddingOrder order = new entity.WeddingOrder();
						
				ConvertUtils.CopyProbufFields(packdata.orders[i], order);
						
				orderlist.Add(order);
						
				// If several orders involve the player, the last one in the reply wins.
				if(order.male_cid == roleid || order.female_cid == roleid)
				{
					my_orderinfo = order;
				}
						
			}
			if(OnOrderingUpdate != null)
			{
				OnOrderingUpdate();
			}
		}
		else
		{
			Log.LogError("RecvGetOrdringInfo: 服务器发来的orders==null");
		}

	}
	#endregion

	
	#region 服务器主动保存信息操作
	public void RecvUpdateOrdringInfo(object obj)
	{
		PackWedding.B2C_WEDDING_ORDER_UPDATE packdata = obj as PackWedding.B2C_WEDDING_ORDER_UPDATE;

		int roleid = PluginMM.role.model.role.id;
				
		bool ret = false;
		// Only orders already in orderlist are updated, matched by weding_id; updates for unknown
		// ids are dropped and nothing is added.
		for(int i=0;i<packdata.order_updates.Count;i++)
		{
			ret = false;
			for(int j=0;j<orderlist.Count;j++)
			{
			    ret = orderlist[j].weding_id == packdata.order_updates[i].weding_id;
							
			    if(ret == true)
				{
			        ConvertUtils.CopyProbufFields(packdata.order_updates[i], orderlist[j]);
					// my_orderinfo is only ever set here, never cleared, so an update that removes
					// the player from an order leaves the old reference in place.
					if((orderlist[j].male_cid == roleid) || (orderlist[j].female_cid == roleid))
					{
						my_orderinfo = orderlist[j];
					}
				}
			}
					
		}
				
		// Raised even when no update matched an existing order.
		if(OnOrderingUpdate != null)
		{
		    OnOrderingUpdate();
		}
	}
	#endregion

	#region 申请某个结婚仪式操作
		/// <summary>
		/// 发送申请某个结婚仪式（申请、取消申请）
		/// </summary> 
		public void SendOrdringreq(int weddingid,int type)
		{
			PackWedding.C2B_WEDDING_ORDER msg;
			msg = new PackWedding.C2B_WEDDING_ORDER();
			// Signed to unsigned cast: a negative id would wrap to a large uint.
			msg.weding_id = (uint)weddingid;
			
			msg.type=type;
			
			
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_ORDER, msg);
		}

		/// <summary>
		/// 收到服务器对申请某个结婚仪式的操作（申请、取消申请）
		/// </summary>
		/// <param name="obj"></param>
		public void RecvOrdringreq(object obj)
		{
			PackWedding.B2C_WEDDING_ORDER packdata = obj as PackWedding.B2C_WEDDING_ORDER;
			// Every reply of this type shows the same localized tip and closes the order panel;
			// packdata is not read.
			BaseMM.notice.ShowTip(Lang.GetString("~~网络错误，操作失败"), false, false);
			control.hideOrderPanel();
		}
		#endregion


		#region 获取邀请列表操作
	
		public void SendGetInviteInfo()
		{
			PackWedding.C2B_WEDDING_INVITATION_INFO msg = new PackWedding.C2B_WEDDING_INVITATION_INFO();

			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_INVITATION_INFO, msg);
		}

		public void RecvGetInviteInfo(object obj)
		{
			PackWedding.B2C_WEDDING_INVITATION_INFO packdata = obj as PackWedding.B2C_WEDDING_INVITATION_INFO;
			// The list from the packet is stored as is, replacing the previous one; the card
			// counts are narrowed from the packet's fields to int.
			invited_cidlist = packdata.invited_cids;
			total_cardnum = (int)packdata.total_cardnum;
			remain_invite_cardnum = (int)packdata.invite_cardnum;
			if(OnInviteListUpdate != null)
			{
				OnInviteListUpdate();
			}
		}
		#endregion

		#region 发送邀请结婚仪式操作（发送、取消）
		/// <summary>
		/// 发送色子ID列表（受邀者） ,发送邀请
		/// </summary>
		/// <param name="targets"></param>
		
		public void SendInvite(List<uint> targets)
		{
			PackWedding.C2B_WEDDING_SEND_INVITE msg = new PackWedding.C2B_WEDDING_SEND_INVITE();

			// The caller's list object is placed in the message as is.
			msg.cids = targets;

			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_SEND_INVITE, msg);

		}

		public void RecvInvite(object obj)
		{
			PackWedding.B2C_WEDDING_SEND_INVITE packdata = obj as PackWedding.B2C_WEDDING_SEND_INVITE;
			// The invite panel is closed and the same tip is shown for every reply; packdata is
			// not read.
			control.showinvitepanel(false);
			BaseMM.notice.ShowTip(Lang.GetString("~~网络错误，操作失败"), false, false);
		}
		#endregion

		#region 申请加入仪式操作流程（点击某个仪式、发起申请、同意或拒绝、服务器的回复）

        /// <summary>
        /// 发送加入某个仪式的请求（点击雕像右键输入信息，确定）
        /// </summary>
        /// <param name="weddingid">某个仪式ID</param>
        public void SendApplyReq(bool is_judge, int weddingid, string words)
        {
	        PackWedding.C2B_WEDDING_APPLY msg;

			msg = new PackWedding.C2B_WEDDING_APPLY();

			msg.is_judge = is_judge;

			msg.weding_id = (uint)weddingid;

			// Words are only attached for a non-judge application; a judge request sends just the
			// flag and the ceremony id.
			if (!is_judge){
				msg.words = words;
			}

			req_wedid = weddingid;

			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_APPLY, msg);
        }

        /// <summary>
        /// 收到服务器的回复
        /// </summary>
        /// <param name="obj"></param>
        public void RecvApplyReq(object obj)
        {
 	        PackWedding.B2C_WEDDING_APPLY packdata = obj as PackWedding.B2C_WEDDING_APPLY;
			// Reading Value on a Nullable with no value throws InvalidOperationException, so the
			// reply must carry is_judge.
			System.Nullable<bool> is_judge = packdata.is_judge;
            if (is_judge.Value)
            {
                // Uses the id stored by the last SendApplyReq, not anything from the reply.
                control.showJoinreqpanel(req_wedid);
            }
            else
            {
                control.HideJoinReqPanel();
            }
        }
        #endregion


		#region 获取申请列表操作(主动获取)

		
		public void SendGetApplyList()
		{
			PackWedding.C2B_WEDDING_GET_APPLIES msg = new PackWedding.C2B_WEDDING_GET_APPLIES();
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_GET_APPLIES, msg);
		}
		
		public void RecvApplyList(object obj)
		{
			PackWedding.B2C_WEDDING_GET_APPLIES packdata = obj as PackWedding.B2C_WEDDING_GET_APPLIES;
			// Both lists are replaced by the packet's lists; RecvSetApply later removes entries
			// from applylist in place.
			applylist = packdata.applies;
			giftlist = packdata.gift;
			// Both flags are nullable in the packet, and Value throws if either is missing.
			all_notpermit = packdata.all_notpermit.Value;
			all_permit = packdata.all_permit.Value;
			if(OnApplyListUpdate != null)
			{
				OnApplyListUpdate();
			}
		}
		#endregion




		#region 申请者列表操作流程（一键拒绝,一键允许，单独拒绝，单独允许）
		
		/// <summary>
		/// 拒绝操作
		/// 如果cid为0 ，表示一键操作
		/// </summary>
		/// <param name="type"></param>
		/// <param name="cid"></param>

		public void SendSetApply(int type, int cid)
		{
			PackWedding.C2B_WEDDING_OPT msg = new PackWedding.C2B_WEDDING_OPT();
			
			// One cid is always sent, even for bulk operations, where the caller passes 0.
			msg.cid = new List<uint>();
			msg.cid.Add((uint)cid);
			msg.type = (uint)type;
			// Remembered so that RecvSetApply knows how to update the local state, since the reply
			// is handled without reading its contents.
			operate_type = type;
			operate_cid = cid;
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_OPT, msg);
		}
		
		public void RecvSetApply(object obj)
		{
		    PackWedding.B2C_WEDDING_OPT packdata = obj as PackWedding.B2C_WEDDING_OPT;
					
			bool needremove = false;
			// Types 1 and 2 remove the one applicant; types 3 and 4 only toggle flags; any other
			// type just raises the update event.
			if(operate_type == 1 || operate_type == 2)
			{
				BaseMM.notice.ShowTip(Lang.GetString("~~网络错误，操作失败"), false, false);
				needremove = true;
			}
			else if(operate_type == 3)
			{
				// Toggled rather than set, so the local flag flips on every reply. For example,
				// all_notpermit false with all_permit true becomes true and false.
				all_notpermit = !all_notpermit;
				if(all_notpermit && all_permit)//一键拒绝时取消一键同意
				{
					all_permit = false;
				}
				BaseMM.notice.ShowTip(Lang.GetString("~~网络错误，操作失败"), false, false);
			}
			else if(operate_type == 4)
			{
				// Toggling all_permit never changes all_notpermit, so both can end up true after a
				// type 4 reply.
				all_permit = !all_permit;
				BaseMM.notice.ShowTip(Lang.GetString("~~网络错误，操作失败"), false, false);
			}

			if(needremove)
			{
				for(int i=0;i<applylist.Count;i++)
				{
					// The cid is widened to long for the comparison, and only the first matching
					// applicant is removed. With operate_cid 0, nothing matches unless an
					// applicant has cid 0.
					if(((long)applylist[i].role.cid) == operate_cid)
					{
						applylist.RemoveAt(i);
						break;
					}
							
				}
			}
						
			if(OnApplyListUpdate != null)
			{
				OnApplyListUpdate();
			}
		}


		#endregion






		#region 发送进入仪式内部请求

		public void RecvEnterInfo(object obj)
		{
			PackWedding.B2C_WEDDING_BEGIN packdata = obj as PackWedding.B2C_WEDDING_BEGIN;
			Log.LogInfo("RecvEnterInfo:进入仪式请求回复");
					
			int curtime = TimeUtils.GetServerTimeSec();

			// The ceremony is still treated as running when end_time equals the current server
			// time.
			if( my_orderinfo == null || my_orderinfo.end_time < curtime)//没有仪式或已过结束时间
			{
				return;
			}

			Log.LogInfo("仪式尚未结束");

		    // When scene sort id is not 1, no dialog is shown; only wedding_start_flag is set for
		    // later handling.
		    if(PluginMM.scene.model.scene_base.scene_sort_id != 1)//如果人物已经在仪式里面
			{
				wedding_start_flag = true;
				return;
			}

			Log.LogInfo("进入仪式确定框");

			string title = Lang.GetString("~~进入礼堂");
			string mess = Lang.GetString("~~礼堂活动即将开始，你现在可以自由进出礼堂");
			// Both buttons send the same entry request. The lambdas read my_orderinfo when
			// clicked, so a later update or OnRestart in between changes or nulls the id used.
			Action func1 = () => { 
									SendEnterReq(my_orderinfo.weding_id);

									};
			Action func2 = () => { 
									SendEnterReq(my_orderinfo.weding_id);

									};
			CommonMessagePanel.ShowOkNoClose(title, mess, func1, func2, "", 5);
		}
		

		public void SendEnterReq(int weddingid)
		{
			PackWedding.C2B_WEDDING_ENTRY msg = new PackWedding.C2B_WEDDING_ENTRY();
			msg.weding_id = (uint)weddingid;
					
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_ENTRY, msg);
		}
		#endregion


		#region 接收到别人的邀请

		public void RecvOtherInvite(object obj)
		{
			Log.LogInfo("RecvOtherInvite:收到别人的邀请");
			PackWedding.B2C_WEDDING_SEND_INVITE_2_OTHER packdata = obj as PackWedding.B2C_WEDDING_SEND_INVITE_2_OTHER;
					
			int curtime ;

			// invite_orderinfo is replaced even when the invitation has already expired, so
			// callers may find a stale order there.
			invite_orderinfo = new entity.WeddingOrder();
		    ConvertUtils.CopyProbufFields(packdata.invite_info, invite_orderinfo);

			curtime = TimeUtils.GetServerTimeSec();
			// Unlike RecvEnterInfo, an invitation whose end_time equals the current time is
			// treated as over.
			if(invite_orderinfo.end_time <= curtime)//仪式时间已经结束
			{
				return;
			}

			Log.LogInfo("仪式尚未结束");

			// The flag is set instead of opening the panel, so the join panel depends on later
			// code reading other_invite_flag.
			if(PluginMM.scene.model.scene_base.scene_sort_id != 1)//如果人物已经在仪式场景里面
			{
				other_invite_flag = true;
				return;
			}

			Log.LogInfo("显示加入仪式面板");
			control.showJoinpanel(invite_orderinfo);
		}

		#endregion



            





        #region 红点功能
        public event Action OnRedFlagUpdate;
        public void RecvRedFlagUpdate(object obj)
        {
            PackWedding.B2C_WEDDING_REDFLAG_INFO packdata = obj as PackWedding.B2C_WEDDING_REDFLAG_INFO;
            string id;
            bool Isthisdata ;
            int i;
            bool flag_card, flag_app;
            System.Nullable<bool> temp;
            redflaglist = packdata.redflgs;
            // String concatenation gives the fixed key "weddingflag110", which AddFlag and
            // RemoveFlag both use.
            id = "weddingflag" + 110;
            Isthisdata = false;
            // When the function check fails, the loop is skipped and the dot is removed, whatever
            // the flags say.
            if (PluginMM.func_open.IsFuncOpen(122))
            {
                for (i = 0; i < redflaglist.Count; i++)
                {
                    // A missing nullable flag is treated as false. The loop stops at the first
                    // entry with either flag set, so the dot shows if any entry has a flag.
                    temp = redflaglist[i].redflag_card;
                    if (temp.HasValue)
                    {
                        flag_card = temp.Value;
                    }
                    else
                    {
                        flag_card = false;
                    }

                    temp = redflaglist[i].redflag_app;
                    if (temp.HasValue)
                    {
                        flag_app = temp.Value;
                    }
                    else
                    {
                        flag_app = false;
                    }
                    Log.LogInfo("RecvRedFlagUpdate: redflag_card={0}, redflag_app={1}", flag_card, flag_app);
                    if (flag_card || flag_app)
                    {
                        Isthisdata = true;
                        break;
                    }
                }
            }
            // The dot is added or removed on every reply, so the latest packet alone decides
            // whether it shows.
            if (Isthisdata)
            {
                mygui2.UILogic.AddFlag(id, mygui2.FlagType.RedDot, null, false, -17, -17);
            }
            else
            {
                mygui2.UILogic.RemoveFlag(id);
            }
            // Listeners are notified after redflaglist has been replaced, so they can read the new
            // entries.
            if (OnRedFlagUpdate != null)
            {
                OnRedFlagUpdate();
            }
        }


		//清除红点标记
		public void SendClearFlagreq(int weddingid, int redflagid)
		{
			PackWedding.C2B_WEDDING_REDFLAG_CLEAR clear = new PackWedding.C2B_WEDDING_REDFLAG_CLEAR();
			// The ceremony id and the flag id are both sent; the id is cast to uint the same way
			// as in the other requests.
			clear.weding_id = (uint)weddingid;
			clear.redflag_id = redflagid;
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_REDFLAG_CLEAR, clear);
		}
		#endregion
	}
