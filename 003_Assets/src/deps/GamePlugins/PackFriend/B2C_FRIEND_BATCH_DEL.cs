/*
 * Describes a message whose only content is a list of string keys. GetPBMsgInfo builds its
 * CPBMessageInfo on the first call and returns the same cached object on every later call. Each
 * instance holds its keys in the list property.
 */
using System.Collections.Generic;
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class B2C_FRIEND_BATCH_DEL : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "RESPONSE_FRIEND_BATCH_DEL";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_BATCH_DEL);
                {
                    // Field 1 is declared with the type List<string>, matching the
                    // friend_unique_key property below. The name string given here is spelled the
                    // same as that property.
                    CPBFieldInfo newF = new CPBFieldInfo(1, "friend_unique_key", 
                        true, true, null, typeof(List<string>), 20,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion

        #region Property List<string> friend_unique_key
        private List<string> _friend_unique_key;
        public List<string> friend_unique_key
        {
            get{
                return this._friend_unique_key;
            }
            set{
                this._friend_unique_key = value;
            }
        }
        #endregion
    }
}
