/*
 * Defines a message type pairing a string voicekey with an int voicechangetime. Its static
 * GetPBMsgInfo builds one PBBase.CPBMessageInfo for package PackPkCharm on first use, registering
 * voicekey and then voicechangetime with first arguments 1 and 2 before calling
 * AddFldInfoFinished. The voicekey field is registered with the same arguments as in
 * C2B_CHARM_VOICE_CHANGE_PK.
 */
using System;
using System.Runtime.CompilerServices;

namespace PackPkCharm
{
    public class PKB2C_CHARM_VOICE_CHANGE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public string voicekey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_voicekey);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _voicekey = value;
            }
        }
        private string _voicekey;
        public System.Int32 voicechangetime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if voicechangetime was never assigned, whereas
                // voicekey reads as null when unset.
                return (_voicechangetime.Value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _voicechangetime = value;
            }
        }
        private System.Int32? _voicechangetime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_CHARM_VOICE_CHANGE()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is created once per class and then reused. The seventh argument is 20
            // for the string field and 12 for the int field, the same pairing the other classes
            // here use.
            if (PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo == null)
            {
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo.strPkgName = "PackPkCharm";
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo.strMsgName = "PKB2C_CHARM_VOICE_CHANGE";
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_CHARM_VOICE_CHANGE);
                PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "voicekey", false, false, null, typeof(string), 20, false, false);
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "voicechangetime", false, false, null, typeof(int), 12, false, false);
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PKB2C_CHARM_VOICE_CHANGE.gs_PBMsgInfo;
        }
    }
}
