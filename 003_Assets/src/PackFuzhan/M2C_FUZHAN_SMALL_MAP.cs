/*
 * Defines a message whose only content is a list of small_map records, registered as field 1.
 * GetPBMsgInfo lazily builds and caches a static descriptor that names the type, its package and
 * that field. The small_maps property reads and writes the backing list directly.
 */
#pragma warning disable 1591
#region Designer generated code

using global::System.Runtime.CompilerServices;
using scg = global::System.Collections.Generic;
namespace PackFuzhan {
    public class M2C_FUZHAN_SMALL_MAP : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        /// <summary>
        /// This starts as null and nothing here allocates it, so code that reads small_maps must
        /// handle null.
        /// </summary>
        private scg::List<small_map> _small_maps;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_FUZHAN_SMALL_MAP() {}



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_FUZHAN_SMALL_MAP";
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FUZHAN_SMALL_MAP);
                PBBase.CPBFieldInfo oFldInfo = null;
                // Passing small_map.GetPBMsgInfo() makes the nested element descriptor get built
                // the first time this table is built.
                oFldInfo = new PBBase.CPBFieldInfo(1, "small_maps", true, true, small_map.GetPBMsgInfo(), typeof(scg::List<small_map>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public scg::List<small_map> small_maps {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _small_maps; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _small_maps = value;}
        }
    }
    
}
#endregion
#pragma warning restore 1591
