/*
 * Defines a seven-field message type implementing PBBase.IPBData, where each value sits in a
 * nullable backing field behind a property. The static GetPBMsgInfo builds a PBBase.CPBMessageInfo
 * on its first call. That descriptor names the package and message, ties them to this class, and
 * lists one numbered entry per backing field. Later calls return the same cached descriptor, and
 * instances share no other state with it.
 */
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;

namespace PackScenario
{
    public class C2M_SCENARIO_ADD_DYN_OBJ : PBBase.IPBData
    {
        /// <summary>
        /// Cached descriptor shared by all instances; it is null until GetPBMsgInfo first runs, and
        /// nothing here resets it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Each backing field is nullable, so a field never assigned stays null and is
        /// distinguishable from one set to 0.
        /// </summary>
        private int? _phase_id;
        private byte? _aoi_type;
        private int? _base_id;
        private float? _x;
        private float? _y;
        private int? _ftp;
        private uint? _scene_ins_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SCENARIO_ADD_DYN_OBJ()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo tfi;
            PBBase.CPBMessageInfo pbmiCur;
            bool blnCreateMsg;

            // Only the first call, when the cache is null, creates and fills the descriptor; each
            // later call goes straight to the return.
            blnCreateMsg = gs_PBMsgInfo == null;
            if (blnCreateMsg)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156938);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_ADD_DYN_OBJ);

                // Field numbers run 1 to 7, and the CLR types follow the backing fields in
                // declaration order (int, byte, int, float, float, int, uint). Equal types carry
                // equal trailing codes, for example 12 for every int and 22 for both floats.
                // Nothing links these entries to the fields, so editing one side leaves the other
                // unchanged.
                tfi = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156822), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                // C2M_SCENARIO_ADD_DYN_OBJS registers this name key as field 3 and the next
                // entry's key as field 2, so numbers are per message.
                tfi = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18566), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62436), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20214), false, false, null, typeof(float), 22, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20220), false, false, null, typeof(float), 22, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156842), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            pbmiCur = gs_PBMsgInfo;
            return pbmiCur;
        }

        /// <summary>
        /// The getter unwraps with .Value, so reading a property that was never set throws
        /// InvalidOperationException.
        /// </summary>
        public int phase_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._phase_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._phase_id = new int?(value);
            }
        }

        public byte aoi_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._aoi_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._aoi_type = new byte?(value);
            }
        }

        public int base_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._base_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._base_id = new int?(value);
            }
        }

        /// <summary>
        /// x and y are set independently, so reading y after only x was assigned throws.
        /// </summary>
        public float x
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._x.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._x = new float?(value);
            }
        }

        public float y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._y.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._y = new float?(value);
            }
        }

        public int ftp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ftp.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ftp = new int?(value);
            }
        }

        public uint scene_ins_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._scene_ins_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._scene_ins_id = new uint?(value);
            }
        }
    }
}
