/*
 * Describes a message holding a list of WeddingRedflags as field 1, named "redflgs". GetPBMsgInfo
 * fills the static descriptor only while it is still null. It registers the list field with
 * WeddingRedflags' own descriptor for its elements, then finishes the field list and records the
 * type and names.
 */
namespace PackWedding
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_WEDDING_REDFLAG_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Stays null until the setter or the message reader assigns a list.
        /// </summary>
        private List<WeddingRedflags> _redflgs;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_REDFLAG_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // The element descriptor comes from WeddingRedflags.GetPBMsgInfo(), evaluated
                // before AddFldInfo, so nested info is complete when the field is added.
                CPBFieldInfo info = new CPBFieldInfo(1, "redflgs", true, true, WeddingRedflags.GetPBMsgInfo(), typeof(List<WeddingRedflags>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_REDFLAG_INFO);
                gs_PBMsgInfo.strPkgName = "PackWedding";
                gs_PBMsgInfo.strMsgName = "B2C_WEDDING_REDFLAG_INFO";
            }
            return gs_PBMsgInfo;
        }

        public List<WeddingRedflags> redflgs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._redflgs;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._redflgs = value;
            }
        }
    }
}
