/*
 * Describes a message carrying a single int, ch_temple_id, and holds that value. GetPBMsgInfo
 * builds the shared CPBMessageInfo on its first call with one field numbered 1, then closes it
 * with AddFldInfoFinished; later calls return the cached object.
 */
namespace PackGoddess
{
    public class C2M_GODDESS_TEMPLE_OPEN_HIDE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public C2M_GODDESS_TEMPLE_OPEN_HIDE() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo == null)
            {
                C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102750);
                C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_TEMPLE_OPEN_HIDE);
                // The second argument, 102228, is the same one M2C_GODDESS_TEMPLE_OPEN_HIDE passes
                // for its own field 1, ch_temple_id.
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102228), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo;
        }
        /// <summary>
        /// The nullable backing store lets an unset value be told apart from an assigned 0.
        /// </summary>
        private int? _ch_temple_id = null;
        public int ch_temple_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // _ch_temple_id starts null, so if ch_temple_id was never assigned this getter
                // throws InvalidOperationException instead of returning 0.
                return this._ch_temple_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_temple_id = value;
            }
        }
    }
}
