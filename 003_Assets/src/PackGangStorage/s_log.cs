/*
 * Describes one storage log entry with five fields, three uint and two string, numbered 1 to 5 in
 * a cached schema. The numeric values sit in nullable backing fields, but their properties expose
 * plain uint, so reading one before it is set throws. The strings are returned as stored, null
 * included.
 */
using PBBase;
namespace PackGangStorage {
	public class s_log : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		private uint? _log_type;
		private string _operator_name;
		private uint? _equip_id;
		private string _operated_name;
		private uint? _timestamp;
		public s_log() : base() {
			return;
		}
		/// <summary>
		/// Builds the schema on the first call and returns the same cached instance afterward.
		/// AddFldInfoFinished runs only after all five fields have been added.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo() {
			CPBFieldInfo cPBFieldInfo;
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "pb_schema_game2c.PackGangStorage";
				gs_PBMsgInfo.strMsgName = "SNetGangStorageLog";
				gs_PBMsgInfo.tpCreateMsg = typeof(s_log);
				// The field numbers passed first, 1 to 5, follow the order in which the properties
				// below are declared.
				cPBFieldInfo = new CPBFieldInfo(1, "log_type", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "operator_name", false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, "equip_id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, "operated_name", false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(5, "timestamp", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Reading throws InvalidOperationException when _log_type has no value, as on a freshly
		/// constructed instance. equip_id and timestamp read their backing fields the same way.
		/// </summary>
		public uint log_type {
			get {
				return this._log_type.Value;
			}
			set {
				this._log_type = value;
			}
		}
		public string operator_name {
			get {
				return this._operator_name;
			}
			set {
				this._operator_name = value;
			}
		}
		public uint equip_id {
			get {
				return this._equip_id.Value;
			}
			set {
				this._equip_id = value;
			}
		}
		public string operated_name {
			get {
				return this._operated_name;
			}
			set {
				this._operated_name = value;
			}
		}
		public uint timestamp {
			get {
				return this._timestamp.Value;
			}
			set {
				this._timestamp = value;
			}
		}
	}
}
