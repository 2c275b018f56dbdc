/*
 * Holds the fields of one message and describes its layout to the PBBase serializer through a
 * descriptor that is built lazily and shared by all instances. GetPBMsgInfo registers five
 * numbered fields, each with its CLR type and wire data type. The typed properties read and write
 * nullable backing fields, which start out unset.
 */
namespace PackTollgateBX
{
    public class B2C_TOLLGATE_BX_ATTACK : PBBase.IPBData{
        /// <summary>
        /// Built on the first GetPBMsgInfo call and then returned unchanged to every later caller,
        /// so all instances share one descriptor.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _chapter_id;
        /// <summary>
        /// This is a plain reference rather than a nullable, so unlike the other fields it reads as
        /// null instead of throwing when it was never set.
        /// </summary>
        private System.Collections.Hashtable _reward_equips;
        private System.Nullable<int> _harm;
        private System.Nullable<bool> _is_kill;
        private System.Nullable<int> _bx_ins_hp;
        public B2C_TOLLGATE_BX_ATTACK() {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_TOLLGATE_BX_ATTACK";
                gs_PBMsgInfo.strPkgName = "PackTollgateBX";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOLLGATE_BX_ATTACK);
                PBBase.CPBFieldInfo stuFldInfo;
                stuFldInfo = new PBBase.CPBFieldInfo(1, "chapter_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(2, "reward_equips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(3, "harm", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(4, "is_kill", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                stuFldInfo = new PBBase.CPBFieldInfo(5, "bx_ins_hp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stuFldInfo);
                // Runs after all five fields are registered, which marks the field list complete
                // before the descriptor is returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int chapter_id {
            // Reading .Value on an unset nullable throws InvalidOperationException, so this getter
            // fails until a value has been assigned.
            get { return _chapter_id.Value; }
            set { _chapter_id = value; }
        }
        public System.Collections.Hashtable reward_equips {
            get { return _reward_equips; }
            set { _reward_equips = value; }
        }
        public int harm {
            get { return _harm.Value; }
            set { _harm = value; }
        }
        public bool is_kill {
            get { return _is_kill.Value; }
            set { _is_kill = value; }
        }
        public int bx_ins_hp {
            get { return _bx_ins_hp.Value; }
            set { _bx_ins_hp = value; }
        }
    }
}
