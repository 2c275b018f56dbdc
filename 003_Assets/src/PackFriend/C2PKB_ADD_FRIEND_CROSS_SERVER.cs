/*
 * Carries one unsigned 64-bit id as a message. GetPBMsgInfo builds its descriptor on the first
 * call and returns the same cached instance after that.
 */
using PBBase;

namespace PackFriend
{
    public class C2PKB_ADD_FRIEND_CROSS_SERVER : IPBData
    {
        public ulong friend_gcid
        {
            // Throws InvalidOperationException if read before being set, since the nullable
            // backing field is still empty.
            get { return _friend_gcid.Value; }
            set { _friend_gcid = value; }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo info;
            CPBMessageInfo rts;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.strMsgName = "C2PKB_ADD_FRIEND_CROSS_SERVER";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_ADD_FRIEND_CROSS_SERVER);

                info = new CPBFieldInfo(1, "friend_gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                // Called only after the single field is added, which is the same order every
                // descriptor builder here follows.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            rts = gs_PBMsgInfo;
            return rts;
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        private ulong? _friend_gcid;
    }
}
