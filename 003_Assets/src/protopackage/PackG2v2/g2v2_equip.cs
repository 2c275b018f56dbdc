/*
 * Describes one g2v2_equip entry with two int fields, equip_id and num, and builds their layout
 * once into a static cache. M2C_G2v2_FINISH pulls this layout for both of its reward lists.
 */
#pragma warning disable 1591
#region Designer generated code

using global::System.Runtime.CompilerServices;
using scg = global::System.Collections.Generic;
namespace PackG2v2 {
    public class g2v2_equip : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        private int? _equip_id;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public g2v2_equip() {}



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            // Only the first call builds the table; M2C_G2v2_FINISH calls this twice while
            // building, and the second call returns the instance stored by the first.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "g2v2_equip";
                gs_PBMsgInfo.strPkgName = "PackG2v2";
                gs_PBMsgInfo.tpCreateMsg = typeof(g2v2_equip);
                PBBase.CPBFieldInfo oFldInfo = null;
                oFldInfo = new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(2, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int equip_id {
          // Both getters take .Value from an int?, so an entry must have equip_id and num set
          // before either is read, or InvalidOperationException is thrown.
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _equip_id.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _equip_id = value;}
        }
        
        private int? _num;
        public int num {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _num.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _num = value;}
        }
    }
    
}
#endregion
#pragma warning restore 1591
