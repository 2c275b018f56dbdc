/*
 * Holds the two integer fields of an attack message, bx_ins_id and chapter_id. It describes them
 * to the PBBase serializer through a static descriptor that the first GetPBMsgInfo call builds and
 * later calls reuse.
 */
namespace PackTollgateBX
{
    public class C2B_TOLLGATE_BX_ATTACK : PBBase.IPBData{
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _bx_ins_id;
        private System.Nullable<int> _chapter_id;
        public C2B_TOLLGATE_BX_ATTACK() {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_TOLLGATE_BX_ATTACK";
                gs_PBMsgInfo.strPkgName = "PackTollgateBX";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOLLGATE_BX_ATTACK);
                PBBase.CPBFieldInfo stuFldInfo;
                // Both fields are registered as PBDT_INT32 with typeof(int), which matches the int
                // properties below.
                stuFldInfo = new PBBase.CPBFieldInfo(1, "bx_ins_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(2, "chapter_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int bx_ins_id {
            // Both getters unwrap the value with .Value, so reading either property before it has
            // been set throws InvalidOperationException.
            get { return _bx_ins_id.Value; }
            set { _bx_ins_id = value; }
        }
        public int chapter_id {
            get { return _chapter_id.Value; }
            set { _chapter_id = value; }
        }
    }
}
