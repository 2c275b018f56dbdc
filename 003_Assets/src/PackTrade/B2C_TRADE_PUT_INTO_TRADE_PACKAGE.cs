/*
 * Declares a message with no fields. GetPBMsgInfo still sets the name, type and package, calls
 * AddFldInfoFinished on an empty field set, and then caches the result.
 */
using PBBase;
using PackTrade;
namespace PackTrade
{
	public class B2C_TRADE_PUT_INTO_TRADE_PACKAGE:IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo msgInfo;
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_TRADE_PUT_INTO_TRADE_PACKAGE";
				gs_PBMsgInfo.tpCreateMsg = typeof( B2C_TRADE_PUT_INTO_TRADE_PACKAGE );
				gs_PBMsgInfo.strPkgName = "PackTrade";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
