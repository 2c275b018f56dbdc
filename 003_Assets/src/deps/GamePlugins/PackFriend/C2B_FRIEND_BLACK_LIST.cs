/*
 * Describes a request for one page of a list, carrying only page_id as field 1 of
 * REQUEST_FRIEND_BLACK_LIST. That field is declared with the same flags and type code as page_id
 * in B2C_FRIEND_BLACK_LIST.
 */
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class C2B_FRIEND_BLACK_LIST : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "REQUEST_FRIEND_BLACK_LIST";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_BLACK_LIST);
                {
                    CPBFieldInfo newF = new CPBFieldInfo(1, "page_id", 
                        false, false, null, typeof(byte), 14,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion

        #region Property byte page_id
        private byte? _page_id;
        public byte page_id
        {
            get{
                // A new instance has no page_id, and the getter throws InvalidOperationException
                // until a value is assigned, so set it before the message is read.
                return this._page_id.Value;
            }
            set{
                this._page_id = value;
            }
        }
        #endregion
    }
}
