/*
 * A fieldless message: the cached descriptor holds only the type, name and package, and
 * AddFldInfoFinished is called without any field being added.
 */
using PBBase;
namespace PackCenterToplist {
	public class C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD()
		{
			Init();
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD);
				gs_PBMsgInfo.strMsgName = "C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD";
				gs_PBMsgInfo.strPkgName = "PackCenterToplist";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
