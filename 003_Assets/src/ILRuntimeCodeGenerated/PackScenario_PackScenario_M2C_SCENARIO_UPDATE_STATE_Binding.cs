/*
 * Defines a three-field message type: an unsigned scene_ins_id followed by two bytes. GetPBMsgInfo
 * fills a static descriptor on first use and returns it unchanged after that, while each getter
 * throws until its field has been set.
 */
namespace PackScenario {
    public class M2C_SCENARIO_UPDATE_STATE : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<uint> _scene_ins_id;
        private System.Nullable<byte> _state_idx;
        private System.Nullable<byte> _state;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156482);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENARIO_UPDATE_STATE);
                // scene_ins_id is the first entry here, unlike the two C2M classes where it is
                // fifth; the entries follow backing-field order.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                // state_idx passes the same lookup argument as in C2M_SCENARIO_ADD_TIMER, and both
                // classes hold it as a byte.
                field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156416), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50248), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint scene_ins_id {
            get { return _scene_ins_id.Value; }
            set { _scene_ins_id = new System.Nullable<uint>(value); }
        }

        public byte state_idx {
            get { return _state_idx.Value; }
            set { _state_idx = new System.Nullable<byte>(value); }
        }

        public byte state {
            // Throws InvalidOperationException if state was never assigned; a stored 0 reads back
            // as 0.
            get { return _state.Value; }
            set { _state = new System.Nullable<byte>(value); }
        }
    }
}
