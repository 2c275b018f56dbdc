/*
 * Describes the client message for buying one item in package PackTrade. It carries a string
 * unique_key, an int buy_gold and a string sale_pass. GetPBMsgInfo builds its descriptor once,
 * registering fields 1 to 3 in order before AddFldInfoFinished, and returns the cached copy
 * afterwards.
 */
using System;

using PBBase;

namespace PackTrade
{
	/// <summary>
	/// 交易系统_C2B_购入这个物品
	// C2B_TRADE_BUY_THE_EQUIP
	/// </summary>
	public class C2B_TRADE_BUY_THE_EQUIP : IPBData
	{
		public C2B_TRADE_BUY_THE_EQUIP()
		{
		}

		static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_TRADE_BUY_THE_EQUIP";
				gs_PBMsgInfo.strPkgName = "PackTrade";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TRADE_BUY_THE_EQUIP);

				{
					CPBFieldInfo stFldInfo;

					{
						stFldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}


					{
						// 购入的金币数
						stFldInfo = new CPBFieldInfo(2, "buy_gold", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}


					{
						// sale_pass differs from unique_key only in its second flag, which is true
						// here and false for field 1.
						stFldInfo = new CPBFieldInfo(3, "sale_pass", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
						gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}

					gs_PBMsgInfo.AddFldInfoFinished();
				}
			}

			return gs_PBMsgInfo;
		}

		private System.String _unique_key;
		public System.String unique_key { get { return _unique_key; } set { _unique_key = value; } }

		private System.Int32? _buy_gold;
		/// <summary>
		/// Reading buy_gold before it is assigned throws InvalidOperationException, because the
		/// nullable backing field has no value.
		/// </summary>
		public System.Int32 buy_gold { get { return _buy_gold.Value; } set { _buy_gold = value; } }

		private System.String _sale_pass;
		public System.String sale_pass { get { return _sale_pass; } set { _sale_pass = value; } }
	}
}
