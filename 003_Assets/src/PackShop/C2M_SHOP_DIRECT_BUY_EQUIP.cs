/*
 * Carries equip_id and buy_num as ints and describes them to PBBase as fields 1 and 2.
 * GetPBMsgInfo builds the description on its first call and returns the cached static copy
 * afterwards. Field numbers, name keys and types match M2C_SHOP_DIRECT_BUY_EQUIP; only the message
 * name key and the created type differ.
 */
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackShop
{
	public class C2M_SHOP_DIRECT_BUY_EQUIP : IPBData
	{
		public int equip_id
		{
			get
			{
				// Throws InvalidOperationException if equip_id was not set first.
				return this._equip_id.Value;
			}
			set
			{
				this._equip_id = new int?(value);
			}
		}

		public int buy_num
		{
			get
			{
				return this._buy_num.Value;
			}
			set
			{
				this._buy_num = new int?(value);
			}
		}

		public C2M_SHOP_DIRECT_BUY_EQUIP()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(167414);
			gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(167946);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOP_DIRECT_BUY_EQUIP);
			// Fields are numbered explicitly and added in order 1 then 2, with AddFldInfoFinished
			// after the last one.
			CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			cpbfieldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126222), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _equip_id;

		private int? _buy_num;
	}
}
