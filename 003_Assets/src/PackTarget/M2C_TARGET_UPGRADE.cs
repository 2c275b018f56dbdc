/*
 * Declares a message whose field layout matches M2C_TARGET_GET_INFO: one target at field 1 under
 * name key 173444. Only the message name (173506) and the created type differ. The metadata is
 * built once and kept in the static field.
 */
namespace PackTarget
{
    using System.Runtime.CompilerServices;

    public class M2C_TARGET_UPGRADE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private target _ch_target;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TARGET_UPGRADE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173264);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173506);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TARGET_UPGRADE);
                // Calling target.GetPBMsgInfo() here shares target's single cached description
                // with the other messages that embed target, rather than building a copy.
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173444), false, false, target.GetPBMsgInfo(), typeof(target), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// A direct get/set over the backing field. Reading it before any assignment yields null.
        /// </summary>
        public target ch_target
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ch_target; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._ch_target = value; }
        }
    }
}
