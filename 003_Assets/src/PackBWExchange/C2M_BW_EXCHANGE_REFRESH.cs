/*
 * Carries a single boolean request flag, is_use_gold, and supplies its PBBase descriptor through
 * GetPBMsgInfo, which builds a static CPBMessageInfo once. It is the only message in this package
 * whose field is registered as typeof(bool) rather than typeof(int).
 */
namespace PackBWExchange
{
    using System.Runtime.CompilerServices;
    using global::JLSGUbWRWlHBPFk832;
    using global::PBBase;

    public class C2M_BW_EXCHANGE_REFRESH : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private bool? _is_use_gold;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_BW_EXCHANGE_REFRESH()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x84ee);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x860e);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BW_EXCHANGE_REFRESH);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x62b0), false, false, null, typeof(bool), 0x11, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public bool is_use_gold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when the flag was never set, so false is not an
                // implicit default and a sender must assign it explicitly.
                return this._is_use_gold.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter always stores a value, so the backing field can only go from null to
                // set.
                this._is_use_gold = new bool?(value);
            }
        }
    }
}
