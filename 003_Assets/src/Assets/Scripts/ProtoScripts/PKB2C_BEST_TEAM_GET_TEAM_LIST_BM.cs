/*
 * Declares a reply message for package PackBestTeam that holds one list, team_list, of
 * team_base_info items. GetPBMsgInfo builds its static descriptor once. It passes
 * team_base_info.GetPBMsgInfo() for the list field, then closes the field list and records this
 * class as the type to create.
 */
using System.Collections.Generic;
using PBBase;
using UnityEngine;

namespace PackBestTeam
{
    public class PKB2C_BEST_TEAM_GET_TEAM_LIST_BM : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;        
        private List<team_base_info> _team_list;

        
        //构造函数
        public PKB2C_BEST_TEAM_GET_TEAM_LIST_BM()
        {
            
        }
        
        //获得消息结构体信息
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_TEAM_LIST_BM";
                PBBase.CPBFieldInfo stPBFieldInfo = null;
                // Field 1 uses the same arguments as level_zone in the config reply: two true
                // flags, the element descriptor and a List type.
                stPBFieldInfo = new PBBase.CPBFieldInfo(1,"team_list",true,true,team_base_info.GetPBMsgInfo(),typeof(List<team_base_info>),21,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_TEAM_LIST_BM);
            }
            
            return gs_PBMsgInfo;
        }
        
        
        public List<team_base_info> team_list
        {
            
            get {
			    // Returns the stored reference directly, which is null until a list is assigned.
			    return _team_list;
		    }
            set {
                _team_list = value;
            }
            
        }
            
        
    }
    
}
