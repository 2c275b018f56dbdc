/*
 * Describes a message in "GS.ChItem_Bar" whose only field is the required int32 equip_sort_id at
 * tag 1. GetPBMsgInfo builds this one-field table on its first call and returns the cached object
 * afterward. The property keeps its value in a nullable field that stays null until set.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_HWZJ_ADD_PROBA : IPBData
    {

        #region IPBData Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHITEM_BAR_HWZJ_ADD_PROBA() {
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_HWZJ_ADD_PROBA);
                gs_PBMsgInfo.strPkgName = "GS.ChItem_Bar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_HWZJ_ADD_PROBA";
                {
                    // Uses the same tag, name and flags as equip_sort_id in
                    // C2M_CHITEM_BAR_HWZJ_ADD_PROBA, which also registers this field first.
                    CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "equip_sort_id", false, false,
                                           null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                           false, default(Boolean));
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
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
				// Throws InvalidOperationException when read on an instance whose equip_sort_id
				// was never assigned.
				return this._equip_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._equip_sort_id = value;
			}
		}
		
		// required int32 equip_sort_id = 1;
		private int? _equip_sort_id;
    }
}
