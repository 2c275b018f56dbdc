/*
 * Describes a message with no fields: its descriptor records only the type, message name and
 * package before AddFldInfoFinished closes it, and is built once then reused.
 */
using PBBase;
namespace PackCenterToplist {
	public class C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR()
		{
			Init();
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR);
				gs_PBMsgInfo.strMsgName = "C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR";
				gs_PBMsgInfo.strPkgName = "PackCenterToplist";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
