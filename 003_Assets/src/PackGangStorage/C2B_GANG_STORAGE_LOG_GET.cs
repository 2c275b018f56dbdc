/*
 * Declares a client-to-server storage log request with no fields: its schema holds only the
 * package and message names and is built on the first call, then cached in a static.
 */
using PBBase;
namespace PackGangStorage {
	public class C2B_GANG_STORAGE_LOG_GET : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2B_GANG_STORAGE_LOG_GET() : base() {
			return;
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "pb_schema_game2c.PackGangStorage";
				gs_PBMsgInfo.strMsgName = "CNetGangStorageLogGet";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_STORAGE_LOG_GET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
