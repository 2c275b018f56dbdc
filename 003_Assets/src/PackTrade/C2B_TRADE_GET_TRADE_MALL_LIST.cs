/*
 * Defines a message with five fields numbered 1 to 5: an int list, two strings and two ints.
 * GetPBMsgInfo adds them in that order on its first call, finishes the descriptor and caches it.
 * The int fields use nullable backing storage, so an unset value is kept apart from zero.
 */
using System.Collections.Generic;
using PBBase;

namespace PackTrade
{ 
	public class C2B_TRADE_GET_TRADE_MALL_LIST  : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2B_TRADE_GET_TRADE_MALL_LIST(){}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackTrade.C2B_TRADE_GET_TRADE_MALL_LIST);
				gs_PBMsgInfo.strMsgName = "PackTrade.C2B_TRADE_GET_TRADE_MALL_LIST";
				gs_PBMsgInfo.strPkgName = "PackTrade";
				{
					// This is the only field declared with a List<int> type and with both of its
					// first two flags set to true.
					PBBase.CPBFieldInfo tfi = new PBBase.CPBFieldInfo(1,"equip_sort_id",true,true,null,typeof(List<int>),12,false,false);
					gs_PBMsgInfo.AddFldInfo(tfi);
				}
				{
					PBBase.CPBFieldInfo tfi = new PBBase.CPBFieldInfo(2,"function_type",false,false,null,typeof(int),12,false,false);
					gs_PBMsgInfo.AddFldInfo(tfi);
				}
				{
					PBBase.CPBFieldInfo tfi = new PBBase.CPBFieldInfo(3,"prof",false,false,null,typeof(string),20,false,false);
					gs_PBMsgInfo.AddFldInfo(tfi);
				}
				{
					PBBase.CPBFieldInfo tfi = new PBBase.CPBFieldInfo(4,"order_by",false,false,null,typeof(string),20,false,false);
					gs_PBMsgInfo.AddFldInfo(tfi);
				}
				{
					PBBase.CPBFieldInfo tfi = new PBBase.CPBFieldInfo(5,"page_id",false,false,null,typeof(int),12,false,false);
					gs_PBMsgInfo.AddFldInfo(tfi);
				}
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Null until assigned, because the constructor creates no list.
		/// </summary>
		private List<int> _equip_sort_id;
		public List<int> equip_sort_id {get{return _equip_sort_id;} set{_equip_sort_id = value;}}
		private int? _function_type;
		/// <summary>
		/// The getter unwraps the nullable with Value, so reading function_type before it is set
		/// throws InvalidOperationException.
		/// </summary>
		public int function_type {get{return _function_type.Value;} set{_function_type = value;}}
		private string _prof;
		public string prof {get{return _prof;} set{_prof = value;}}
		private string _order_by;
		public string order_by {get{return _order_by;} set{_order_by = value;}}
		private int? _page_id;
		/// <summary>
		/// The same rule as function_type applies: read page_id only after assigning it.
		/// </summary>
		public int page_id {get{return _page_id.Value;} set{_page_id = value;}}
	};
};
