/*
 * Declares a request message with no fields in package PackBestTeam. GetPBMsgInfo builds one
 * static descriptor on its first call: it names the package and the message, closes the field list
 * with no fields added, and records this class as the type to create.
 */
using PBBase;
using UnityEngine;

namespace PackBestTeam
{
    public class C2PKB_BEST_TEAM_GET_CONFIG : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;        
        
        //构造函数
        public C2PKB_BEST_TEAM_GET_CONFIG()
        {
            
        }
        
        //获得消息结构体信息
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_CONFIG";
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_CONFIG);
            }
            
            return gs_PBMsgInfo;
        }
        
        
    }
}
