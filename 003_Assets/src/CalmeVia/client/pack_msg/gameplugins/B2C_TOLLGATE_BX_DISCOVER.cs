/*
 * Carries a nested instance message plus two optional values, and describes them to the PBBase
 * serializer through a descriptor built on first request and cached in a static field. The nested
 * field points at TollgateBXIns's own descriptor, so building this descriptor also builds that
 * one.
 */
namespace PackTollgateBX
{
    public class B2C_TOLLGATE_BX_DISCOVER : PBBase.IPBData{
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private TollgateBXIns _tollgate_bx_ins;
        private System.Nullable<int> _bx_expire_time;
        private System.Nullable<bool> _is_online_rsp;
        public B2C_TOLLGATE_BX_DISCOVER() {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_TOLLGATE_BX_DISCOVER";
                gs_PBMsgInfo.strPkgName = "PackTollgateBX";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOLLGATE_BX_DISCOVER);
                PBBase.CPBFieldInfo stuFldInfo;
                // Field 1 is registered as PBDT_MESSAGE together with the nested type's own
                // descriptor, and it is the only field here that is not a scalar.
                stuFldInfo = new PBBase.CPBFieldInfo(1, "tollgate_bx_ins", false, false, TollgateBXIns.GetPBMsgInfo(), typeof(TollgateBXIns), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(2, "bx_expire_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(3, "is_online_rsp", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public TollgateBXIns tollgate_bx_ins {
            get { return _tollgate_bx_ins; }
            set { _tollgate_bx_ins = value; }
        }
        /// <summary>
        /// Unlike the int and bool properties of the attack messages, these two properties return
        /// the nullable itself. A caller can therefore test HasValue instead of hitting an
        /// exception on an unset value.
        /// </summary>
        public System.Nullable<int> bx_expire_time {
            get { return _bx_expire_time; }
            set { _bx_expire_time = value; }
        }
        public System.Nullable<bool> is_online_rsp {
            get { return _is_online_rsp; }
            set { _is_online_rsp = value; }
        }
    }
}
