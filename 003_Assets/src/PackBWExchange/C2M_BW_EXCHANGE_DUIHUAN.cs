/*
 * Carries one exchange request as an id plus two optional integers, and describes it to PBBase
 * through a static CPBMessageInfo built on first use. GetPBMsgInfo uses the same package key as
 * the other PackBWExchange messages. It registers three fields tagged 1 to 3, reusing the name
 * keys that BWExchangeItem uses for its id, need_eid and get_eid, and calls AddFldInfoFinished
 * last.
 */
namespace PackBWExchange
{
    using System.Runtime.CompilerServices;
    using global::JLSGUbWRWlHBPFk832;
    using global::PBBase;

    public class C2M_BW_EXCHANGE_DUIHUAN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private int? _need_eid;
        private int? _get_eid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_BW_EXCHANGE_DUIHUAN()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is filled only on the first call and reused afterwards.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x84ee);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x8640);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BW_EXCHANGE_DUIHUAN);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x3342), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Tags here run 1 to 3, although BWExchangeItem numbers need_eid and get_eid as 4
                // and 5; only the name keys are shared.
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x855c), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x8570), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if id was never assigned, whereas need_eid and
                // get_eid return null when unset.
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = new int?(value);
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
    }
}
