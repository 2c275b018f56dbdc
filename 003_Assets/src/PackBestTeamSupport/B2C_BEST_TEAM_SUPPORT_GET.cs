/*
 * Describes and holds one message made of an int level_key and a list of BestTeamSupportInfo
 * entries. On its first call, GetPBMsgInfo builds a single CPBMessageInfo for the type. It
 * registers field 1 as an int and field 2 as a message-typed list, taking the element descriptor
 * from BestTeamSupportInfo.GetPBMsgInfo. The descriptor is then cached in a static field, while
 * the properties hold the values of one instance.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackBestTeamSupport 
{ 
    public class B2C_BEST_TEAM_SUPPORT_GET : IPBData
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_BEST_TEAM_SUPPORT_GET()
        {
    
        }

        /// <summary>
        /// Cached descriptor shared by all instances; null until the first GetPBMsgInfo call, after
        /// which every call returns this same object.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo ;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo() 
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_BEST_TEAM_SUPPORT_GET);
				gs_PBMsgInfo.strPkgName = PBNameInfo.PKG.PB_PACK_BEST_TEAM_SUPPORT;
				gs_PBMsgInfo.strMsgName = PBNameInfo.B2C_BEST_TEAM_SUPPORT_GET.MSG;
                {
                    CPBFieldInfo f = new CPBFieldInfo(
						1, 
						PBNameInfo.B2C_BEST_TEAM_SUPPORT_GET.LEVEL_KEY, 
						false, 
						false, 
						null, 
						typeof(int),  
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    // Unlike field 2 of B2C_BEST_TEAM_SUPPORT_TEAM, this passes true for both
                    // flags and List<BestTeamSupportInfo> as the type; evaluating the argument
                    // builds the nested descriptor first if it is not cached yet.
                    CPBFieldInfo f = new CPBFieldInfo(2, PBNameInfo.B2C_BEST_TEAM_SUPPORT_GET.SUPPORT_INFO, true, true, BestTeamSupportInfo.GetPBMsgInfo(), typeof(List<BestTeamSupportInfo>),  (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                // Closes field registration once both fields are in, before the descriptor is
                // returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #region ----------------level_key----------------
        
        /// <summary>
        /// Stays null until assigned; reading level_key before that makes .Value throw
        /// InvalidOperationException.
        /// </summary>
        private int? _level_key = null;
        
        public int level_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                return _level_key.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _level_key = value;
            }
        }
        
		#endregion
        
        #region ----------------support_info----------------
        /// <summary>
        /// Starts as an empty list rather than null; the setter replaces it with whatever is
        /// passed, null included.
        /// </summary>
        private List<BestTeamSupportInfo> _support_info = new List<BestTeamSupportInfo>();
        
        public List<BestTeamSupportInfo> support_info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _support_info;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {_support_info = value;}
        }

		#endregion
    	
    }
	
}
