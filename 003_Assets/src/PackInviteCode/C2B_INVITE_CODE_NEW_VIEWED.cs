/*
 * Describes a message with no data fields, and lazily builds one shared CPBMessageInfo holding its
 * package name, message name and the type to instantiate for it.
 */
using PBBase;
namespace PackInviteCode
{
    public class C2B_INVITE_CODE_NEW_VIEWED : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        public C2B_INVITE_CODE_NEW_VIEWED() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackInviteCode";
                gs_PBMsgInfo.strMsgName = "C2B_INVITE_CODE_NEW_VIEWED";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_INVITE_CODE_NEW_VIEWED);
                // No field info is added before this finishing call, which matches the class
                // having no data members.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
