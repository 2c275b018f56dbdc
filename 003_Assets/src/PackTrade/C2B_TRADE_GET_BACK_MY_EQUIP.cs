/*
 * Describes a message with one string field, unique_key, as field number 1. Its metadata is cached
 * in gs_PBMsgInfo after the first GetPBMsgInfo call.
 */
using PBBase;
using PackTrade;
namespace PackTrade
{
	public class C2B_TRADE_GET_BACK_MY_EQUIP:IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The backing field is a plain string, so reading unique_key before it is set returns null
		/// instead of throwing.
		/// </summary>
		private string _unique_key;
		public string unique_key
		{
			get
			{
				return _unique_key;
			}
			set { _unique_key = value; }
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			CPBMessageInfo msgInfo;
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_TRADE_GET_BACK_MY_EQUIP";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2B_TRADE_GET_BACK_MY_EQUIP );
				gs_PBMsgInfo.strPkgName = "PackTrade";
				fldInfo = new CPBFieldInfo( 1, "unique_key", false, false, null, typeof( string ),20,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
