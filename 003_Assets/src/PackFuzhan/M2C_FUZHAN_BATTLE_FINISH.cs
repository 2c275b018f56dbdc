/*
 * Describes a message that carries a list of battle_result entries and an int win_zhenying.
 * GetPBMsgInfo builds, once, a static table that records the type, its package and, for each
 * field, its number, name, CLR type and PBBase data type. The class offers a parameterless
 * constructor and plain read/write properties.
 */
#pragma warning disable 1591
#region Designer generated code

using global::System.Runtime.CompilerServices;
using scg = global::System.Collections.Generic;
namespace PackFuzhan {
    public class M2C_FUZHAN_BATTLE_FINISH : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        private scg::List<battle_result> _vs_info;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_FUZHAN_BATTLE_FINISH() {}



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            // The table is built only on the first call, and every later call returns the same
            // cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_FUZHAN_BATTLE_FINISH";
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FUZHAN_BATTLE_FINISH);
                PBBase.CPBFieldInfo oFldInfo = null;
                // Field 1 passes battle_result's own descriptor, so building this table also
                // builds or reuses that nested one. Its CLR type is the list, not the element
                // type.
                oFldInfo = new PBBase.CPBFieldInfo(1, "vs_info", true, true, battle_result.GetPBMsgInfo(), typeof(scg::List<battle_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(2, "win_zhenying", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public scg::List<battle_result> vs_info {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _vs_info; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _vs_info = value;}
        }
        
        
        
        /// <summary>
        /// The backing field is nullable, so reading win_zhenying before it is assigned throws
        /// InvalidOperationException from .Value rather than returning 0.
        /// </summary>
        private int? _win_zhenying;
        public int win_zhenying {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _win_zhenying.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _win_zhenying = value;}
        }
    }
    
}
#endregion
#pragma warning restore 1591
