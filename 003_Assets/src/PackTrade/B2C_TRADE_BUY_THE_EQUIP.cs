/*
 * Lazily builds and caches one shared CPBMessageInfo that names this message, its package and the
 * type to create.
 */
using PBBase;

namespace PackTrade
{
	/// <summary>
	/// 交易系统_B2C_购买单个装备
	// B2C_TRADE_BUY_THE_EQUIP
	/// </summary>
	public class B2C_TRADE_BUY_THE_EQUIP : IPBData
	{
		public B2C_TRADE_BUY_THE_EQUIP()
		{
		}

		static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_TRADE_BUY_THE_EQUIP";
				gs_PBMsgInfo.strPkgName = "PackTrade";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TRADE_BUY_THE_EQUIP);

				{
					// No fields are added before this call, so the finished description lists no
					// fields.
					gs_PBMsgInfo.AddFldInfoFinished();
				}
			}

			return gs_PBMsgInfo;
		}
	}
}
