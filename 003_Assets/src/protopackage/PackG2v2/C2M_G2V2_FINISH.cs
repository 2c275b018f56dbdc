/*
 * Describes a two-field message in the PackG2v2 package, holding an int result and an optional
 * bool, with the layout built once into a static cache on the first GetPBMsgInfo call.
 */
#pragma warning disable 1591
#region Designer generated code

using global::System.Runtime.CompilerServices;
using scg = global::System.Collections.Generic;
namespace PackG2v2 {
    public class C2M_G2V2_FINISH : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        private int? _result;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_G2V2_FINISH() {}



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_G2V2_FINISH";
                gs_PBMsgInfo.strPkgName = "PackG2v2";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_G2V2_FINISH);
                PBBase.CPBFieldInfo oFldInfo = null;
                oFldInfo = new PBBase.CPBFieldInfo(1, "result", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                // Unlike result, this field passes true as the fourth argument, and its property
                // below exposes bool? directly instead of unwrapping it.
                oFldInfo = new PBBase.CPBFieldInfo(2, "is_miaosha", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// Reading result on a fresh instance throws InvalidOperationException because .Value is
        /// taken from the still-null int?.
        /// </summary>
        public int result {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _result.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _result = value;}
        }
        
        private bool? _is_miaosha;
        /// <summary>
        /// Returns null when never set, so callers can tell an absent flag from false without
        /// catching an exception.
        /// </summary>
        public bool? is_miaosha {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _is_miaosha; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _is_miaosha = value;}
        }
    }
    
}
#endregion
#pragma warning restore 1591
