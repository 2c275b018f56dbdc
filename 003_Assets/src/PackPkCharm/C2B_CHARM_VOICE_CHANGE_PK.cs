/*
 * Defines a message type with a single string field, voicekey. Its static GetPBMsgInfo builds a
 * PBBase.CPBMessageInfo under package PackPkCharm on the first call, registers voicekey with first
 * argument 1, and finishes with AddFldInfoFinished. The same cached descriptor is returned on
 * every call.
 */
using System.Runtime.CompilerServices;

namespace PackPkCharm
{
    public class C2B_CHARM_VOICE_CHANGE_PK : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public string voicekey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the int properties in the other classes here, an unset voicekey reads as
                // null rather than throwing.
                return (_voicekey);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _voicekey = value;
            }
        }
        private string _voicekey;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_CHARM_VOICE_CHANGE_PK()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor; later calls go straight to the return of
            // the cached object.
            if (C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo == null)
            {
                C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo.strPkgName = "PackPkCharm";
                C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo.strMsgName = "C2B_CHARM_VOICE_CHANGE_PK";
                C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARM_VOICE_CHANGE_PK);
                PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "voicekey", false, false, null, typeof(string), 20, false, false);
                C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_CHARM_VOICE_CHANGE_PK.gs_PBMsgInfo;
        }
    }
}
