/*
 * Defines a small message type with a byte id and two 64-bit unsigned values, used as the nested
 * field of M2C_SCENARIO_UPDATE_TIMER. GetPBMsgInfo builds its descriptor lazily, either when
 * called directly or while that outer descriptor is being built.
 */
namespace PackScenario {
    public class TimerInfo : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<byte> _id;
        private System.Nullable<ulong> _time_start;
        private System.Nullable<ulong> _time_end;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156710);
                gs_PBMsgInfo.tpCreateMsg = typeof(TimerInfo);
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                // Both time values are ulong and pass the same numeric argument, 19, which no
                // other field type in these classes uses.
                field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156732), false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156756), false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte id {
            get { return _id.Value; }
            set { _id = new System.Nullable<byte>(value); }
        }

        public ulong time_start {
            // Throws InvalidOperationException when unset; the class does not compare time_end
            // with time_start, so any two values can be stored.
            get { return _time_start.Value; }
            set { _time_start = new System.Nullable<ulong>(value); }
        }

        public ulong time_end {
            get { return _time_end.Value; }
            set { _time_end = new System.Nullable<ulong>(value); }
        }
    }
}
