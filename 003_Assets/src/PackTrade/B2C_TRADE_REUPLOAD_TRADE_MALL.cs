/*
 * Defines a message with no fields. Its descriptor holds only the class type, the qualified name
 * and the package name, and is created once and then reused.
 */
using PBBase;

namespace PackTrade
{ 
	public class B2C_TRADE_REUPLOAD_TRADE_MALL  : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public B2C_TRADE_REUPLOAD_TRADE_MALL(){}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// This is null only before the first call, so later calls go straight to the return.
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackTrade.B2C_TRADE_REUPLOAD_TRADE_MALL);
				gs_PBMsgInfo.strMsgName = "PackTrade.B2C_TRADE_REUPLOAD_TRADE_MALL";
				gs_PBMsgInfo.strPkgName = "PackTrade";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	};
};
