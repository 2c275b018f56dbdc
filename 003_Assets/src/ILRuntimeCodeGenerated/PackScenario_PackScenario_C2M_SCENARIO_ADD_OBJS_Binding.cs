/*
 * Defines a message type with five optional integer values, each kept in a nullable backing field
 * so that an unset value stays distinct from zero. GetPBMsgInfo builds one descriptor for the type
 * on its first call and returns that cached descriptor on later calls. The descriptor lists the
 * type and a lookup name for it and for each field.
 */
namespace PackScenario {
    public class C2M_SCENARIO_ADD_OBJS : PBBase.IPBData {
        /// <summary>
        /// Null until the first GetPBMsgInfo call; after that it holds the one descriptor that
        /// every caller of this class gets back.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _phase_id;
        private System.Nullable<int> _type;
        private System.Nullable<int> _num;
        private System.Nullable<int> _ftp;
        private System.Nullable<uint> _scene_ins_id;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            // The null check is the only guard, so the build runs once and every later call goes
            // straight to the return.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156776);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_ADD_OBJS);
                // The leading argument counts up from 1 in backing-field order, and the numeric
                // argument after the type repeats per type across these classes: every int field
                // passes 12 and every uint field passes 16.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156822), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39012), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156842), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                // Runs after all five fields are added, so the descriptor returned below already
                // lists every field.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int phase_id {
            // Reading Value throws InvalidOperationException if phase_id was never set, and the
            // same holds for every value-type property in this class.
            get { return _phase_id.Value; }
            // Wrapping the value marks the field as present, so setting 0 still counts as set.
            set { _phase_id = new System.Nullable<int>(value); }
        }

        public int type {
            get { return _type.Value; }
            set { _type = new System.Nullable<int>(value); }
        }

        public int num {
            get { return _num.Value; }
            set { _num = new System.Nullable<int>(value); }
        }

        public int ftp {
            get { return _ftp.Value; }
            set { _ftp = new System.Nullable<int>(value); }
        }

        /// <summary>
        /// scene_ins_id is the fifth entry here but the first in the M2C classes; all four classes
        /// pass the same lookup argument for it.
        /// </summary>
        public uint scene_ins_id {
            get { return _scene_ins_id.Value; }
            set { _scene_ins_id = new System.Nullable<uint>(value); }
        }
    }
}
