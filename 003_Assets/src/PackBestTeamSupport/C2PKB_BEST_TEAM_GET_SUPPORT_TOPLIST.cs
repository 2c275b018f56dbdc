/*
 * Describes a message with no fields: GetPBMsgInfo sets only the type, package and message name
 * before AddFldInfoFinished, and the class holds no instance data.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackBestTeamSupport 
{ 
    public class C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST : IPBData
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST()
        {
    
        }

        static CPBMessageInfo gs_PBMsgInfo ;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo() 
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST);
				gs_PBMsgInfo.strPkgName = PBNameInfo.PKG.PB_PACK_BEST_TEAM_SUPPORT;
				gs_PBMsgInfo.strMsgName = PBNameInfo.C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST.MSG;
                // Called even though no fields were added, the same as in the other descriptors.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
    }
	
}
