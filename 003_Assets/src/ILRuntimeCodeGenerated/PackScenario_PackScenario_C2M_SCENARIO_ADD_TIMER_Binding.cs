/*
 * Defines a message type of five optional values, three bytes and two unsigned integers, each in a
 * nullable backing field so that presence is tracked apart from the value. GetPBMsgInfo fills a
 * static descriptor on its first call and returns the cached instance afterwards. The getters and
 * setters touch only the instance's own backing fields.
 */
namespace PackScenario {
    public class C2M_SCENARIO_ADD_TIMER : PBBase.IPBData {
        /// <summary>
        /// Shared by all instances of this class and separate from the static of the same name in
        /// the other message classes.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<byte> _id;
        private System.Nullable<byte> _state_idx;
        private System.Nullable<uint> _duration;
        private System.Nullable<byte> _can_add_time;
        private System.Nullable<uint> _scene_ins_id;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156536);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_ADD_TIMER);
                // id and the later scene_ins_id pass the same lookup arguments as TimerInfo.id and
                // the other classes' scene_ins_id.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156416), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156584), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                // can_add_time is held as a byte rather than a bool, so any value from 0 to 255
                // can be stored; this class puts no narrower limit on it.
                field = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156604), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte id {
            // Throws InvalidOperationException when id was never set; with byte storage the values
            // read back range from 0 to 255.
            get { return _id.Value; }
            set { _id = new System.Nullable<byte>(value); }
        }

        public byte state_idx {
            get { return _state_idx.Value; }
            set { _state_idx = new System.Nullable<byte>(value); }
        }

        public uint duration {
            get { return _duration.Value; }
            // duration is unsigned, so assigning a negative int needs an explicit cast, which
            // wraps in an unchecked context: for example, -1 becomes 4294967295.
            set { _duration = new System.Nullable<uint>(value); }
        }

        public byte can_add_time {
            get { return _can_add_time.Value; }
            set { _can_add_time = new System.Nullable<byte>(value); }
        }

        public uint scene_ins_id {
            get { return _scene_ins_id.Value; }
            set { _scene_ins_id = new System.Nullable<uint>(value); }
        }
    }
}
