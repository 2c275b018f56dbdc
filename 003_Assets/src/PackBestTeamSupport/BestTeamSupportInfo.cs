/*
 * Describes and holds one entry with four int values: key, top_n, team_id and silver. GetPBMsgInfo
 * builds the descriptor once, adding the values as fields 1 to 4 in that order, and caches it. The
 * B2C_BEST_TEAM_SUPPORT_GET and B2C_BEST_TEAM_SUPPORT_TEAM descriptors call it to describe their
 * nested field 2. Each value sits in a nullable backing field, so an unset value differs from
 * zero: reading it throws instead of returning 0.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackBestTeamSupport 
{ 
    public class BestTeamSupportInfo : IPBData
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BestTeamSupportInfo()
        {
    
        }

        /// <summary>
        /// Static cache; because both outer messages reference it, it may first be built in the
        /// middle of building one of their descriptors.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo ;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo() 
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(BestTeamSupportInfo);
				gs_PBMsgInfo.strPkgName = PBNameInfo.PKG.PB_PACK_BEST_TEAM_SUPPORT;
				gs_PBMsgInfo.strMsgName = PBNameInfo.BestTeamSupportInfo.MSG;
                {
                    // Field numbers are local to each message: key is 1 here but 4 in
                    // C2B_BEST_TEAM_SUPPORT_TEAM.
                    CPBFieldInfo f = new CPBFieldInfo(
						1, 
						PBNameInfo.BestTeamSupportInfo.KEY, 
						false, 
						false, 
						null, 
						typeof(int),  
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    CPBFieldInfo f = new CPBFieldInfo(2, PBNameInfo.BestTeamSupportInfo.TOP_N, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    CPBFieldInfo f = new CPBFieldInfo(3, PBNameInfo.BestTeamSupportInfo.TEAM_ID, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    CPBFieldInfo f = new CPBFieldInfo(4, PBNameInfo.BestTeamSupportInfo.SILVER, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                // Seals the field list after field 4; any further field would be added above this
                // call, like the other four.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #region ----------------key----------------
        
        /// <summary>
        /// Each of the four backing fields starts null, and its getter uses .Value, so reading
        /// before assignment throws InvalidOperationException.
        /// </summary>
        private int? _key = null;
        
        public int key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                return _key.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _key = value;
            }
        }
        
		#endregion
        
        #region ----------------top_n----------------
        
        private int? _top_n = null;
        
        public int top_n
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                return _top_n.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _top_n = value;
            }
        }
        
		#endregion
        
        #region ----------------team_id----------------
        
        private int? _team_id = null;
        
        public int team_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                return _team_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _team_id = value;
            }
        }
        
		#endregion
        
        #region ----------------silver----------------
        
        /// <summary>
        /// silver is field 4, the last one registered, and is stored the same way as the other
        /// three.
        /// </summary>
        private int? _silver = null;
        
        public int silver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                return _silver.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _silver = value;
            }
        }
        
		#endregion
    	
    }
	
}
