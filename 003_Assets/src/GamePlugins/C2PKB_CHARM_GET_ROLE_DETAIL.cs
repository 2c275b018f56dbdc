/*
 * Defines a request message with one string field, unique_key, at tag 1. Its descriptor is created
 * on the first GetPBMsgInfo call, kept in a static field and reused afterwards. The reply class
 * PKB2C_CHARM_GET_ROLE_DETAIL declares unique_key with the same tag and type.
 */
using PBBase;
using PackTeam;
namespace PackPkCharm
{
    // PKMSGID_CHARM_GET_ROLE_DETAIL
    public class C2PKB_CHARM_GET_ROLE_DETAIL : IPBData
    {
        #region common

        private static CPBMessageInfo gs_PBMsgInfo;
        public C2PKB_CHARM_GET_ROLE_DETAIL()
        {
        }
        
        //静态获取消息名称
        public static CPBMessageInfo GetPBMsgInfo()
        { 
            if(gs_PBMsgInfo == null) 
            { 
                gs_PBMsgInfo = new CPBMessageInfo(); 
                gs_PBMsgInfo.strMsgName = "C2PKB_CHARM_GET_ROLE_DETAIL"; 
                gs_PBMsgInfo.strPkgName = "PackPkCharm"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_CHARM_GET_ROLE_DETAIL);

                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // AddFldInfoFinished comes after the last AddFldInfo, so any new field must be
                // added above this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            } 
            return gs_PBMsgInfo;
        } 
        
        #endregion
		
        string _unique_key = default(string);
        public string unique_key
        {
            get { return this._unique_key; }
            set { this._unique_key = value; }
        }
    }
}
