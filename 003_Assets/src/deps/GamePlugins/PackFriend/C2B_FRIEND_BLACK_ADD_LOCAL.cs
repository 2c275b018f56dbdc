/*
 * Describes a request that names one player by the ulong gcid, registered as field 1 of
 * REQUEST_FRIEND_BLACK_ADD_LOCAL. GetPBMsgInfo builds the descriptor on the first call and returns
 * the cached instance from then on.
 */
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class C2B_FRIEND_BLACK_ADD_LOCAL : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "REQUEST_FRIEND_BLACK_ADD_LOCAL";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_BLACK_ADD_LOCAL);
                {
                    CPBFieldInfo newF = new CPBFieldInfo(1, "gcid", 
                        false, false, null, typeof(ulong), 19,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion

        #region Property ulong gcid
        private ulong? _gcid;
        public ulong gcid
        {
            get{
                // _gcid stays null until the setter runs, so reading gcid on a new instance throws
                // InvalidOperationException rather than yielding 0.
                return this._gcid.Value;
            }
            set{
                this._gcid = value;
            }
        }
        #endregion
    }
}
