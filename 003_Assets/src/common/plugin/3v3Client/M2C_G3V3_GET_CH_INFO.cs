/*
 * Carries seven numeric values in a message whose schema GetPBMsgInfo builds once and caches in a
 * static field. The descriptor lists fields 1 to 7 in order, each tied to a name key and a value
 * type, and each public property reads or writes its own nullable backing field. Six properties
 * expose plain uint and throw if read before a value is stored. max_p_point is exposed as int?, so
 * callers can test whether it was ever set.
 */
namespace PackG3v3
{
    using PBBase;
    using System.Runtime.CompilerServices;

    public class M2C_G3V3_GET_CH_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Backing fields are nullable so an unset value is distinct from zero; setters wrap the
        /// incoming value and the uint getters unwrap it.
        /// </summary>
        private uint? _p_num;
        private uint? _p_point;
        private uint? _times;
        private uint? _cont_win;
        private uint? _max_cont_win;
        private uint? _win;
        private int? _max_p_point;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_G3V3_GET_CH_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // item is reused for each field descriptor in turn; each new instance is passed to
            // AddFldInfo before the variable is overwritten.
            CPBFieldInfo item = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80150);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_G3V3_GET_CH_INFO);
                // Fields 1 to 6 share one shape: the first argument is the field number, the
                // fourth flag is false, the type is uint and the code is 0x10.
                item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80194), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80208), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28096), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80226), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80246), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29484), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 7 differs from the others: its fourth flag is true, its type is int and
                // its code is 12, and its property is the only one exposed as nullable.
                item = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80274), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // AddFldInfoFinished comes after all seven AddFldInfo calls, so any added field
                // belongs above this line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint p_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading p_num before any value is stored throws InvalidOperationException,
                // because Value on an empty uint? throws; the other uint getters behave the same
                // way.
                return this._p_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._p_num = new uint?(value);
            }
        }

        public uint p_point
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._p_point.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._p_point = new uint?(value);
            }
        }

        public uint times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._times.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._times = new uint?(value);
            }
        }

        public uint cont_win
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cont_win.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cont_win = new uint?(value);
            }
        }

        public uint max_cont_win
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._max_cont_win.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._max_cont_win = new uint?(value);
            }
        }

        public uint win
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._win.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._win = new uint?(value);
            }
        }

        public int? max_p_point
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the uint properties, this getter returns the nullable value itself, so
                // reading it when unset yields null rather than throwing.
                return this._max_p_point;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._max_p_point = value;
            }
        }
    }
}
