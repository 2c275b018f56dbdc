/*
 * Describes one gang totem record with nine numbered fields of int, byte and long. GetPBMsgInfo
 * builds the schema once and caches it in a static field. The fields registered with a false
 * fourth flag (1, 2 and 7) back non-nullable properties that call .Value. The fields registered
 * with true (3 to 6, 8 and 9) expose their nullable value directly.
 */
using PBBase;
namespace PackGangTotem {
	public class GangTotem : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _type_id;
		private byte? _gang_rank;
		private long? _fc_gang_total;
		private long? _fc_register_obj;
		private int? _obj_id_base;
		private int? _obj_id_ch;
		private int? _open_level;
		private byte? _my_rank;
		private int? _obj_order_by;
		public GangTotem() : base() {
			return;
		}
		/// <summary>
		/// Fields 1 to 9 are added in order, and AddFldInfoFinished is called only after the last
		/// one. Adding a field means placing its AddFldInfo call before that point, with a number
		/// not yet used.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo() {
			CPBFieldInfo cPBFieldInfo;
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "pb_schema_game2c.PackGangTotem";
				gs_PBMsgInfo.strMsgName = "GangTotemData";
				gs_PBMsgInfo.tpCreateMsg = typeof(GangTotem);
				cPBFieldInfo = new CPBFieldInfo(1, "type_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "gang_rank", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, "fc_gang_total", false, true, null, typeof(long), 13, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, "fc_register_obj", false, true, null, typeof(long), 13, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(5, "obj_id_base", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(6, "obj_id_ch", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(7, "open_level", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(8, "my_rank", false, true, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(9, "obj_order_by", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Throws InvalidOperationException if _type_id was never set. gang_rank and open_level
		/// read their backing fields the same way.
		/// </summary>
		public int type_id {
			get {
				return this._type_id.Value;
			}
			set {
				this._type_id = value;
			}
		}
		public byte gang_rank {
			get {
				return this._gang_rank.Value;
			}
			set {
				this._gang_rank = value;
			}
		}
		/// <summary>
		/// Returns null when no value was set, so callers must check HasValue before use.
		/// fc_register_obj, obj_id_base, obj_id_ch, my_rank and obj_order_by behave the same way.
		/// </summary>
		public long? fc_gang_total {
			get {
				return this._fc_gang_total;
			}
			set {
				this._fc_gang_total = value;
			}
		}
		public long? fc_register_obj {
			get {
				return this._fc_register_obj;
			}
			set {
				this._fc_register_obj = value;
			}
		}
		public int? obj_id_base {
			get {
				return this._obj_id_base;
			}
			set {
				this._obj_id_base = value;
			}
		}
		public int? obj_id_ch {
			get {
				return this._obj_id_ch;
			}
			set {
				this._obj_id_ch = value;
			}
		}
		public int open_level {
			get {
				return this._open_level.Value;
			}
			set {
				this._open_level = value;
			}
		}
		/// <summary>
		/// gang_rank is also a byte, but unlike it this property may be null. This matches the true
		/// fourth flag on field 8 and the false one on field 2.
		/// </summary>
		public byte? my_rank {
			get {
				return this._my_rank;
			}
			set {
				this._my_rank = value;
			}
		}
		public int? obj_order_by {
			get {
				return this._obj_order_by;
			}
			set {
				this._obj_order_by = value;
			}
		}
	}
}
