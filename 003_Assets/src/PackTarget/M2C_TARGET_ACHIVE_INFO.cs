/*
 * Declares a message whose single field carries a Hashtable. GetPBMsgInfo registers that field
 * against the cached CPBMessageInfo and then finishes the setup. The achieve property reads and
 * writes the backing table directly, with no copy and no null check.
 */
namespace PackTarget
{
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class M2C_TARGET_ACHIVE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private Hashtable _achieve;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TARGET_ACHIVE_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173264);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173614);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TARGET_ACHIVE_INFO);
                // Field number 1 is declared with typeof(Hashtable) and a null message-info
                // argument. No nested message metadata is built for this field.
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15436), false, true, null, typeof(Hashtable), 12, true, false);
                // Fields must be added before AddFldInfoFinished is called, which is why this call
                // sits between field creation and the finish step.
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns whatever table was last assigned. It is null until a value is set.
        /// </summary>
        public Hashtable achieve
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._achieve; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._achieve = value; }
        }
    }
}
