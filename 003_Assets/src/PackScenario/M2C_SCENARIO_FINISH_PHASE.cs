/*
 * Defines a two-field message type implementing PBBase.IPBData: a nullable unsigned scalar plus a
 * list of ints. The static GetPBMsgInfo lazily builds and caches one descriptor naming the
 * package, the message and this class. It then lists entry 1 for the scalar and entry 2 for the
 * list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;

namespace PackScenario
{
    public class M2C_SCENARIO_FINISH_PHASE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private uint? _scene_ins_id;
        /// <summary>
        /// Unlike the scalar, the list is a plain reference, which is null until assigned.
        /// </summary>
        private List<int> _phase_ids;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SCENARIO_FINISH_PHASE()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo tfi;
            PBBase.CPBMessageInfo pbmiCur;
            bool blnCreateMsg;

            blnCreateMsg = gs_PBMsgInfo == null;
            if (blnCreateMsg)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156990);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENARIO_FINISH_PHASE);

                // This scalar entry reuses the name key that the C2M messages register for
                // scene_ins_id.
                tfi = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                // The list entry passes true for the two flags that every scalar entry sets false.
                // Its type is List<int>, while its code 12 matches the int entries.
                tfi = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(157044), true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            pbmiCur = gs_PBMsgInfo;
            return pbmiCur;
        }

        public uint scene_ins_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading this before it is set throws InvalidOperationException.
                return this._scene_ins_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._scene_ins_id = new uint?(value);
            }
        }

        /// <summary>
        /// The getter returns null rather than throwing when unset. The setter stores the caller's
        /// list reference itself, so later changes to that list show through this property.
        /// </summary>
        public List<int> phase_ids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._phase_ids;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._phase_ids = value;
            }
        }
    }
}
