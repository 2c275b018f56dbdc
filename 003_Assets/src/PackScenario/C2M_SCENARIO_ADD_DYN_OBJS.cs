/*
 * Defines a ten-field message type implementing PBBase.IPBData, storing each value in a nullable
 * backing field behind a property. The static GetPBMsgInfo lazily builds one cached
 * PBBase.CPBMessageInfo holding package name, message name, this class as its type, and ten
 * numbered entries. Several name keys are shared with C2M_SCENARIO_ADD_DYN_OBJ, but some sit at
 * different field numbers here. Every call after the first returns the same descriptor object.
 */
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;

namespace PackScenario
{
    public class C2M_SCENARIO_ADD_DYN_OBJS : PBBase.IPBData
    {
        /// <summary>
        /// Shared descriptor cache; it stays null until the first GetPBMsgInfo call fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Unset fields stay null, so a never-assigned value differs from an explicit 0.
        /// </summary>
        private int? _phase_id;
        private int? _base_id;
        private byte? _aoi_type;
        /// <summary>
        /// num is a byte, so it holds 0 to 255; values above that do not fit the property type.
        /// </summary>
        private byte? _num;
        private float? _x1;
        private float? _y1;
        private float? _x2;
        private float? _y2;
        private int? _ftp;
        private uint? _scene_ins_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SCENARIO_ADD_DYN_OBJS()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo tfi;
            PBBase.CPBMessageInfo pbmiCur;
            bool blnCreateMsg;

            // The build runs only while the cache is null; afterwards the filled descriptor is
            // returned unchanged.
            blnCreateMsg = gs_PBMsgInfo == null;
            if (blnCreateMsg)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156852);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_ADD_DYN_OBJS);

                // Field 1 uses the same name key and int type as field 1 of
                // C2M_SCENARIO_ADD_DYN_OBJ.
                tfi = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156822), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                // Fields 2 and 3 use the keys that C2M_SCENARIO_ADD_DYN_OBJ registers as 3 and 2.
                // This matches the declaration order here, base_id before aoi_type.
                tfi = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62436), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18566), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                // Entry 4 is a byte, matching _num, the fourth backing field; both byte entries
                // carry code 14.
                tfi = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                // Entries 5 to 8 are the four floats, in the order _x1, _y1, _x2, _y2. Each uses a
                // name key that differs from the x and y keys of the single-object message.
                tfi = new PBBase.CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156906), false, false, null, typeof(float), 22, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156914), false, false, null, typeof(float), 22, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156922), false, false, null, typeof(float), 22, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(8, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156930), false, false, null, typeof(float), 22, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                // The last two entries reuse the keys that C2M_SCENARIO_ADD_DYN_OBJ registers as
                // fields 6 and 7. Here they are numbered 9 and 10.
                tfi = new PBBase.CPBFieldInfo(9, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156842), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);
                tfi = new PBBase.CPBFieldInfo(10, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tfi);

                // Called once, after the tenth entry is added, to close the field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            pbmiCur = gs_PBMsgInfo;
            return pbmiCur;
        }

        /// <summary>
        /// Each getter reads .Value and throws InvalidOperationException if its field was never
        /// assigned. Each setter wraps the value, marking it present.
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

        public byte num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._num = new byte?(value);
            }
        }

        /// <summary>
        /// The four coordinates are independent nullable floats. Setting x1 and y1 alone leaves x2
        /// and y2 null, so reading them throws.
        /// </summary>
        public float x1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._x1.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._x1 = new float?(value);
            }
        }

        public float y1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._y1.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._y1 = new float?(value);
            }
        }

        public float x2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._x2.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._x2 = new float?(value);
            }
        }

        public float y2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._y2.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._y2 = new float?(value);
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

        /// <summary>
        /// Unsigned, range 0 to 4294967295, and registered as the final field, number 10.
        /// </summary>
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
