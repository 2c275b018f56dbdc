/*
 * Describes a message in "GS.ChItem_Bar" with a required int32 equip_sort_id, a required bool
 * is_success and an optional int32 add_proba. GetPBMsgInfo builds the three-entry field table once
 * and caches it in gs_PBMsgInfo. Each property keeps its value in a nullable field. The required
 * ones throw when read while unset, while add_proba returns null.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_HWZJ_UPGRADE : IPBData
    {

        #region IPBData Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHITEM_BAR_HWZJ_UPGRADE() {
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_HWZJ_UPGRADE);
                gs_PBMsgInfo.strPkgName = "GS.ChItem_Bar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_HWZJ_UPGRADE";
                {
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "equip_sort_id", false, false,
                                           null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                {
                    // This is the only bool field in these tables. typeof(Boolean) pairs with
                    // PBDT_BOOL, just as Int32 pairs with PBDT_INT32 and byte with PBDT_UINT8 in
                    // the other tables.
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(2, "is_success", false, false,
                                           null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                {
                    // The fourth argument is true here, the same flag given to the optional fields
                    // of the ADD_PROBA request. add_proba is the only optional field of this
                    // message.
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(3, "add_proba", false, true,
                                           null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                // Called once, after all three entries are added, to finish the table.
                gs_PBMsgInfo.AddFldInfoFinished();

            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        #endregion

		// required int32 equip_sort_id = 1;

		public int equip_sort_id {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._equip_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._equip_sort_id = value;
			}
		}
		
		// required bool is_success = 2;

		public bool is_success {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Reading .Value throws if is_success was never set, so a false result means false
				// was assigned, not that the field is missing.
				return this._is_success.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._is_success = value;
			}
		}
		
		// optional int32 add_proba = 3;

		public int? add_proba {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Null when add_proba is absent, so callers must check HasValue before using it as
				// a number.
				return this._add_proba;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._add_proba = value;
			}
		}
		
		// required int32 equip_sort_id = 1;
		private int? _equip_sort_id;

		// required bool is_success = 2;
		private bool? _is_success;

		// optional int32 add_proba = 3;
		private int? _add_proba;
    }
}
