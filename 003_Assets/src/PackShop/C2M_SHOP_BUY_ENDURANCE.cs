/*
 * Carries one int buy_num and exposes a lazily built, cached PBBase description of it as field 1.
 * Its field name key is the same one the direct-equip messages use for buy_num.
 */
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackShop
{
	public class C2M_SHOP_BUY_ENDURANCE : IPBData
	{
		public int buy_num
		{
			get
			{
				// Reading before any assignment throws InvalidOperationException, since the
				// nullable backing field is still null.
				return this._buy_num.Value;
			}
			set
			{
				this._buy_num = new int?(value);
			}
		}

		public C2M_SHOP_BUY_ENDURANCE()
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
			gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(167898);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOP_BUY_ENDURANCE);
			CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126222), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null means buy_num was never set.
		/// </summary>
		private int? _buy_num;
	}
}
