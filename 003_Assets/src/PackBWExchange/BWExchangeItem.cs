/*
 * Holds one exchange entry as six optional integers and describes it to the PBBase message layer
 * through a static CPBMessageInfo built on first use. GetPBMsgInfo fills that descriptor once. It
 * sets the package and message names, then adds one CPBFieldInfo per field, tagged 1 to 6 in the
 * same order as the backing fields, and ends with AddFldInfoFinished. Later calls return the same
 * instance. The descriptor names this class in tpCreateMsg, and M2C_BW_EXCHANGE_GET_INFO embeds it
 * for its list field.
 */
namespace PackBWExchange
{
    using System.Runtime.CompilerServices;
    using global::JLSGUbWRWlHBPFk832;
    using global::PBBase;

    public class BWExchangeItem : IPBData
    {
        /// <summary>
        /// Shared by every instance and null until the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The backing fields are nullable so an unset value can be told apart from zero; only id
        /// is exposed as a plain int.
        /// </summary>
        private int? _id;
        private int? _money_type;
        private int? _money_num;
        private int? _need_eid;
        private int? _get_eid;
        private int? _is_exh;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BWExchangeItem()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built only once, so a change to the field list here takes effect only if it runs
            // before the first call.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x84ee);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x850e);
                gs_PBMsgInfo.tpCreateMsg = typeof(BWExchangeItem);
                // Field 1 differs from fields 2 to 6 only in its fourth argument, false here and
                // true for the rest, which matches id being the only non-nullable property.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x3342), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x852e), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x8546), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x855c), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x8570), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x8582), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Called after every AddFldInfo, so any new field must be added above this line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Value throws InvalidOperationException when id was never set, for example on a
                // freshly constructed item.
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Once id is set through this property, it cannot go back to null.
                this._id = new int?(value);
            }
        }

        public int? money_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when the field was never set.
                return this._money_type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._money_type = value;
            }
        }

        public int? money_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._money_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._money_num = value;
            }
        }

        public int? need_eid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._need_eid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._need_eid = value;
            }
        }

        public int? get_eid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._get_eid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._get_eid = value;
            }
        }

        public int? is_exh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_exh;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_exh = value;
            }
        }
    }
}
