/*
 * Describes and holds one message of six int values: jie, team_id, silver, key, level_key and
 * top_n. On its first call, GetPBMsgInfo builds a CPBMessageInfo, adding the values as fields 1 to
 * 6 in that order, all as plain int32 with no nested descriptor. It then calls AddFldInfoFinished
 * and caches the result statically. The message carries the same key, top_n, team_id and silver as
 * BestTeamSupportInfo, plus level_key and jie, but uses its own numbering. Each property wraps a
 * nullable field that throws on read until it is set.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackBestTeamSupport 
{ 
    public class C2B_BEST_TEAM_SUPPORT_TEAM : IPBData
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_BEST_TEAM_SUPPORT_TEAM()
        {
    
        }

        /// <summary>
        /// Null only before the first GetPBMsgInfo call; afterwards all callers share this object.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo ;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo() 
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_BEST_TEAM_SUPPORT_TEAM);
				gs_PBMsgInfo.strPkgName = PBNameInfo.PKG.PB_PACK_BEST_TEAM_SUPPORT;
				gs_PBMsgInfo.strMsgName = PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.MSG;
                {
                    // Field 1 is jie; the other five follow in the same shape with numbers 2 to 6.
                    CPBFieldInfo f = new CPBFieldInfo(
						1, 
						PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.JIE,
						false, 
						false, 
						null, 
						typeof(int),  
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    CPBFieldInfo f = new CPBFieldInfo(2, PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.TEAM_ID, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    CPBFieldInfo f = new CPBFieldInfo(3, PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.SILVER, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    // key is number 4 here, while BestTeamSupportInfo gives key number 1, so
                    // numbers can't be copied between the two descriptors.
                    CPBFieldInfo f = new CPBFieldInfo(4, PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.KEY, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    // level_key takes number 5 here but number 1 in both B2C messages.
                    CPBFieldInfo f = new CPBFieldInfo(5, PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.LEVEL_KEY, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                {
                    CPBFieldInfo f = new CPBFieldInfo(6, PBNameInfo.C2B_BEST_TEAM_SUPPORT_TEAM.TOP_N, false, false, null, typeof(int),  (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(f);
				}
                // Runs once, after all six fields are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #region ----------------jie----------------
        
        /// <summary>
        /// Null until assigned; jie, like the five properties below it, returns .Value and so
        /// throws InvalidOperationException if read while unset.
        /// </summary>
        private int? _jie = null;
        
        public int jie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                return _jie.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _jie = value;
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
        
        #region ----------------key----------------
        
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
        
        #region ----------------level_key----------------
        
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
        
        #region ----------------top_n----------------
        
        /// <summary>
        /// top_n is field 6, the last one added to the descriptor; it is field 2 in
        /// BestTeamSupportInfo.
        /// </summary>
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
    	
    }
	
}
