/*
 * Describes one entry of the list carried by M2C_GODDESS_PARTY_GET and holds its three int values:
 * goddess_id, times and mark. GetPBMsgInfo builds the shared CPBMessageInfo once and returns it
 * afterwards. M2C_GODDESS_PARTY_GET calls it while building its own description, so this one is
 * ready whenever that list field is set up.
 */
namespace PackGoddess
{
    public class goddess_party : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public goddess_party() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The first caller, whether code using this class or
            // M2C_GODDESS_PARTY_GET.GetPBMsgInfo, creates the description, and later calls reuse
            // it.
            if (goddess_party.gs_PBMsgInfo == null)
            {
                goddess_party.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                goddess_party.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                goddess_party.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102946);
                goddess_party.gs_PBMsgInfo.tpCreateMsg = typeof(goddess_party);
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100604), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                goddess_party.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // times sits between goddess_id and mark as field 2, so mark is numbered 3 here
                // while it is field 2 in the YIFU_JIESUO messages.
                tmpFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28096), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                goddess_party.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102976), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                goddess_party.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // All three fields are added in order 1, 2, 3 before the description is closed.
                goddess_party.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return goddess_party.gs_PBMsgInfo;
        }
        private int? _goddess_id = null;
        public int goddess_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Each getter in this class reads .Value on an int? that starts null, so reading a
                // field that was never assigned throws InvalidOperationException.
                return this._goddess_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._goddess_id = value;
            }
        }
        /// <summary>
        /// times uses the same nullable pattern, so an unset count can be told apart from 0.
        /// </summary>
        private int? _times = null;
        public int times
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._times.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._times = value;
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
