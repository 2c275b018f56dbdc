/*
 * Describes a reply message in PackG2v2 with an int result, two lists of g2v2_equip entries and
 * two optional flags. GetPBMsgInfo builds the five-field table once into a static cache, and both
 * list fields share g2v2_equip's cached layout. All backing fields are declared at the top here.
 * The int getter unwraps its nullable, while the bool properties return theirs unchanged.
 */
#pragma warning disable 1591
#region Designer generated code

using global::System.Runtime.CompilerServices;
using scg = global::System.Collections.Generic;
namespace PackG2v2 {
    public class M2C_G2v2_FINISH : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        private int? _result;
        /// <summary>
        /// Both reward lists use the same element type and start as null; a list only exists after
        /// a caller assigns one.
        /// </summary>
        private scg::List<g2v2_equip> _win_rewards;
        private scg::List<g2v2_equip> _fail_rewards;
        private bool? _is_multi;
        private bool? _is_miaosha;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_G2v2_FINISH() {}



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_G2v2_FINISH";
                gs_PBMsgInfo.strPkgName = "PackG2v2";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_G2v2_FINISH);
                PBBase.CPBFieldInfo oFldInfo = null;
                oFldInfo = new PBBase.CPBFieldInfo(1, "result", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                // The first g2v2_equip.GetPBMsgInfo() call builds that layout, and the call for
                // field 3 finds it cached, so fields 2 and 3 refer to one shared instance.
                oFldInfo = new PBBase.CPBFieldInfo(2, "win_rewards", true, true, g2v2_equip.GetPBMsgInfo(), typeof(scg::List<g2v2_equip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(3, "fail_rewards", true, true, g2v2_equip.GetPBMsgInfo(), typeof(scg::List<g2v2_equip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                // Both flags pass true as the fourth argument, as is_miaosha does in
                // C2M_G2V2_FINISH, and their properties expose bool? without unwrapping.
                oFldInfo = new PBBase.CPBFieldInfo(4, "is_multi", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(5, "is_miaosha", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int result {
          // Throws InvalidOperationException if read before result is assigned.
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _result.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _result = value;}
        }
        
        public scg::List<g2v2_equip> win_rewards {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _win_rewards; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _win_rewards = value;}
        }
        
        public scg::List<g2v2_equip> fail_rewards {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _fail_rewards; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _fail_rewards = value;}
        }
        
        /// <summary>
        /// Null means the flag was never set, which is distinct from both false and true.
        /// </summary>
        public bool? is_multi {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _is_multi; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _is_multi = value;}
        }
        
        public bool? is_miaosha {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _is_miaosha; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _is_miaosha = value;}
        }
    }
    
}
#endregion
#pragma warning restore 1591
