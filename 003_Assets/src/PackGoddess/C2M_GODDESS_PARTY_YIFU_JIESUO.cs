/*
 * Describes a two-int message for the PBBase layer and holds its values. GetPBMsgInfo lazily
 * builds a shared CPBMessageInfo that lists field 1 goddess_id and field 2 mark, both ints. The
 * properties store each value in a nullable backing field that starts unset.
 */
namespace PackGoddess
{
    public class C2M_GODDESS_PARTY_YIFU_JIESUO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public C2M_GODDESS_PARTY_YIFU_JIESUO() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Because of the null check, the description is built once per class and every later
            // call returns the same instance.
            if (C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo == null)
            {
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103048);
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_PARTY_YIFU_JIESUO);
                // Field 1 passes the same second argument, 100604, that goddess_party and
                // M2C_GODDESS_PARTY_YIFU_JIESUO use for their goddess_id field.
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100604), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102976), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // AddFldInfoFinished runs only after both AddFldInfo calls, so the field list is
                // complete when the description is closed.
                C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_GODDESS_PARTY_YIFU_JIESUO.gs_PBMsgInfo;
        }
        private int? _goddess_id = null;
        public int goddess_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading goddess_id before it is set throws InvalidOperationException, because
                // .Value is read on a null int?; the same holds for mark.
                return this._goddess_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._goddess_id = value;
            }
        }
        private int? _mark = null;
        public int mark
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._mark.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._mark = value;
            }
        }
    }
}
