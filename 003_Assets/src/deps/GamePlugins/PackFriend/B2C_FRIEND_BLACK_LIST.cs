/*
 * Describes a paged reply that lists FriendsData entries together with page_id, count and
 * total_count. GetPBMsgInfo builds the descriptor once, registering fields 1 to 4 in the order
 * they are added and then calling AddFldInfoFinished. The properties below hold one instance's
 * values. The numeric values sit in nullable backing fields, so a field that was never set is
 * distinct from one set to zero.
 */
using System.Collections.Generic;
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class B2C_FRIEND_BLACK_LIST : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "RESPONSE_FRIEND_BLACK_LIST";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_BLACK_LIST);
                {
                    CPBFieldInfo newF = new CPBFieldInfo(1, "page_id", 
                        false, false, null, typeof(byte), 14,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                {
                    // Apart from arr_data, count is the only field here whose second flag is true.
                    // Its property is exposed as ushort? rather than ushort, so reading it before
                    // it is set yields null instead of throwing.
                    CPBFieldInfo newF = new CPBFieldInfo(2, "count", 
                        false, true, null, typeof(ushort), 15,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                {
                    CPBFieldInfo newF = new CPBFieldInfo(3, "total_count", 
                        false, false, null, typeof(int), 12,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                {
                    // The nested FriendsData descriptor is fetched from FriendsData.GetPBMsgInfo
                    // while this one is still being built. Field 4 therefore carries the element
                    // descriptor alongside the type List<FriendsData>.
                    CPBFieldInfo newF = new CPBFieldInfo(4, "arr_data", 
                        true, true, FriendsData.GetPBMsgInfo(), typeof(List<FriendsData>), 21,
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
                // Reading page_id before it has been set calls Value on a null byte? and throws
                // InvalidOperationException. total_count's getter behaves the same way.
                return this._page_id.Value;
            }
            set{
                this._page_id = value;
            }
        }
        #endregion

        #region Property ushort count
        private ushort? _count;
        public ushort? count
        {
            get{
                return this._count;
            }
            set{
                this._count = value;
            }
        }
        #endregion

        #region Property int total_count
        private int? _total_count;
        public int total_count
        {
            get{
                return this._total_count.Value;
            }
            set{
                this._total_count = value;
            }
        }
        #endregion

        #region Property List<FriendsData> arr_data
        /// <summary>
        /// arr_data starts as null, so a caller must assign a list before adding entries to it.
        /// </summary>
        private List<FriendsData> _arr_data;
        public List<FriendsData> arr_data
        {
            get{
                return this._arr_data;
            }
            set{
                this._arr_data = value;
            }
        }
        #endregion
    }
}
