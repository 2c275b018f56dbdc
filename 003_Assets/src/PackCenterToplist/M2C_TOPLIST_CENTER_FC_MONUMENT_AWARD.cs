/*
 * Another fieldless message whose descriptor, built once and reused, carries only the type, name
 * and package before AddFldInfoFinished is called.
 */
using PBBase;
namespace PackCenterToplist {
	public class M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD()
		{
			Init();
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD);
				gs_PBMsgInfo.strMsgName = "M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD";
				gs_PBMsgInfo.strPkgName = "PackCenterToplist";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
