/*
 * Defines the descriptor and data holder for the trade-mall list message in package PackTrade.
 * GetPBMsgInfo builds one shared CPBMessageInfo on its first call, with five numbered fields, two
 * of them List types. Field 5 nests the TradeMall descriptor. Later calls return the cached
 * object. The instance properties hold values under the same five field names.
 */
using System;
using System.Collections.Generic;

using PBBase;

namespace PackTrade
{
	/// <summary>
	/// 交易系统_B2C_获得交易商店列表
	// B2C_TRADE_GET_TRADE_MALL_LIST
	/// </summary>
	public class B2C_TRADE_GET_TRADE_MALL_LIST : IPBData
	{
		public B2C_TRADE_GET_TRADE_MALL_LIST()
		{
		}

		static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// A null cache means this is the first use. The descriptor is stored in the static
			// field, and each later call reuses it.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_TRADE_GET_TRADE_MALL_LIST";
				gs_PBMsgInfo.strPkgName = "PackTrade";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TRADE_GET_TRADE_MALL_LIST);

				{
					CPBFieldInfo stFldInfo;

					{
						// Field numbers 1 to 5 and their names line up with the properties below.
						// Only the two List fields pass true for both flags that follow the name.
						stFldInfo = new CPBFieldInfo(1, "equip_sort_id", true, true, null, typeof(List<System.Int32>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}


					{
						stFldInfo = new CPBFieldInfo(2, "function_type", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}


					{
						stFldInfo = new CPBFieldInfo(3, "prof", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}


					{
						stFldInfo = new CPBFieldInfo(4, "page_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}


					{
						// 分组，将推出的物品按照功能进行摆放
						stFldInfo = new CPBFieldInfo(5, "arr_trade_mall", true, true, TradeMall.GetPBMsgInfo(), typeof(List<TradeMall>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
						// TradeMall.GetPBMsgInfo runs during this build, so the first call here
						// also builds the TradeMall descriptor.
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}

					// Called after the last AddFldInfo, which closes the field list for this
					// descriptor.
					gs_PBMsgInfo.AddFldInfoFinished();
				}
			}

			return gs_PBMsgInfo;
		}

		private List<System.Int32> _equip_sort_id;
		public List<System.Int32> equip_sort_id { get { return _equip_sort_id; } set { _equip_sort_id = value; } }

		private System.Int32? _function_type;
		/// <summary>
		/// The int fields are backed by nullable ints. Reading function_type or page_id before any
		/// set throws InvalidOperationException, while the string and list properties just return
		/// null.
		/// </summary>
		public System.Int32 function_type { get { return _function_type.Value; } set { _function_type = value; } }

		private System.String _prof;
		public System.String prof { get { return _prof; } set { _prof = value; } }

		private System.Int32? _page_id;
		public System.Int32 page_id { get { return _page_id.Value; } set { _page_id = value; } }

		private List<TradeMall> _arr_trade_mall;
		public List<TradeMall> arr_trade_mall { get { return _arr_trade_mall; } set { _arr_trade_mall = value; } }
	}
}
