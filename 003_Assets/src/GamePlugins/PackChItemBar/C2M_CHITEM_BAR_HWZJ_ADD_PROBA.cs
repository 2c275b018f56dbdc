/*
 * Describes a message in package "GS.ChItem_Bar" with one required int32 field (equip_sort_id) and
 * two optional int32 fields (luck_equip_id, luck_equip_num), and holds their values for one
 * instance. GetPBMsgInfo builds the field table on its first call and returns the same object on
 * every later call. Each field is kept in a nullable backing value, so an instance can tell an
 * unset field from a zero.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChItemBar
{
    public class C2M_CHITEM_BAR_HWZJ_ADD_PROBA : IPBData
    {

        #region IPBData Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CHITEM_BAR_HWZJ_ADD_PROBA() {
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The table is cached in the static field, so after the first call this check skips
            // construction and every caller gets the same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_HWZJ_ADD_PROBA);
                gs_PBMsgInfo.strPkgName = "GS.ChItem_Bar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_HWZJ_ADD_PROBA";
                {
                    // The arguments are tag number, field name, flags, then type and data-type
                    // code. The fourth argument is false here and true for the two fields marked
                    // optional.
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "equip_sort_id", false, false,
                                           null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                {
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(2, "luck_equip_id", false, true,
                                           null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                {
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(3, "luck_equip_num", false, true,
                                           null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                // Called after the last AddFldInfo, once all three fields are registered.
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
				// Reading .Value on an unset nullable throws InvalidOperationException, so this
				// getter fails until a value is assigned.
				return this._equip_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._equip_sort_id = value;
			}
		}
		
		// optional int32 luck_equip_id = 2;

		public int? luck_equip_id {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Returns null, not zero, when the optional field was never set.
				return this._luck_equip_id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._luck_equip_id = value;
			}
		}
		
		// optional int32 luck_equip_num = 3;

		public int? luck_equip_num {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._luck_equip_num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._luck_equip_num = value;
			}
		}
		
		// required int32 equip_sort_id = 1;
		private int? _equip_sort_id;

		// optional int32 luck_equip_id = 2;
		private int? _luck_equip_id;

		// optional int32 luck_equip_num = 3;
		private int? _luck_equip_num;
    }
}
