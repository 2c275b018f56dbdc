/*
 * Defines a message type that pairs an unsigned scene_ins_id with a nested TimerInfo object.
 * Building this descriptor also builds TimerInfo's descriptor, because the second field entry
 * embeds it.
 */
namespace PackScenario {
    public class M2C_SCENARIO_UPDATE_TIMER : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<uint> _scene_ins_id;
        private TimerInfo _timer_info;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156632);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENARIO_UPDATE_TIMER);
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                // Calling TimerInfo.GetPBMsgInfo here makes TimerInfo's descriptor exist before
                // this one is finished; each stays cached in its own static field afterwards.
                field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156686), false, false, TimerInfo.GetPBMsgInfo(), typeof(TimerInfo), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint scene_ins_id {
            get { return _scene_ins_id.Value; }
            set { _scene_ins_id = new System.Nullable<uint>(value); }
        }

        /// <summary>
        /// Unlike the value-type properties, this one does not throw when unset and returns null
        /// instead. The setter stores the reference, so later changes to that TimerInfo object show
        /// through this message.
        /// </summary>
        public TimerInfo timer_info {
            get { return _timer_info; }
            set { _timer_info = value; }
        }
    }
}
