/*
 * Describes a server-to-client message that carries a list of storage log entries. Its schema is
 * built once and cached, and field 1 nests the schema of each entry, taken from
 * s_log.GetPBMsgInfo.
 */
using System.Collections.Generic;
using PBBase;
namespace PackGangStorage {
	public class B2C_GANG_STORAGE_LOG_GET : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		private List<s_log> _storage_log;
		public B2C_GANG_STORAGE_LOG_GET() : base() {
			return;
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			CPBFieldInfo cPBFieldInfo;
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "pb_schema_game2c.PackGangStorage";
				gs_PBMsgInfo.strMsgName = "SCNetGangStorageLogGet";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_STORAGE_LOG_GET);
				// Because field 1 nests the s_log schema, the first call here also builds and
				// caches s_log's metadata if it has not been built yet.
				cPBFieldInfo = new CPBFieldInfo(1, "storage_log", true, true, s_log.GetPBMsgInfo(), typeof(List<s_log>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public List<s_log> storage_log {
			get {
				return this._storage_log;
			}
			set {
				this._storage_log = value;
			}
		}
	}
}
