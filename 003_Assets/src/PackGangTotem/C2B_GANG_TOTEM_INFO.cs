/*
 * Declares a client-to-server request for gang totem data that has no fields; its schema holds
 * only the package and message names and is cached after the first call.
 */
using PBBase;
namespace PackGangTotem {
	public class C2B_GANG_TOTEM_INFO : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2B_GANG_TOTEM_INFO() : base() {
			return;
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "pb_schema_game2c.PackGangTotem";
				gs_PBMsgInfo.strMsgName = "CNetGangTotemInfos";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_TOTEM_INFO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
