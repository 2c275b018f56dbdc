/*
 * Describes an end-of-round ranking message in package PackJunBeiWar. GetPBMsgInfo builds one
 * CPBMessageInfo listing five fields with their numbers, names, CLR types and data types, and the
 * instance properties hold the values for those fields. The two int fields sit behind nullable
 * backing stores. The three list fields carry nested JunBeiWarEndInfo or JunBeiZhenYinScore
 * entries, whose own descriptors are fetched while this one is built.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackJunBeiWar
{
	public class PKM2C_JUNBEIWAR_END_RANKS : PBBase.IPBData
	{
		
		/// <summary>
		/// Cached descriptor shared by every instance of this class; it stays null until the first
		/// GetPBMsgInfo call fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		
		public PKM2C_JUNBEIWAR_END_RANKS()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo 	fldInfo;
			
			// The descriptor is built only on the first call; later calls go straight to the
			// return and hand back the same object, so the fields are added once.
			if( null == gs_PBMsgInfo )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName     = "PackJunBeiWar";
				gs_PBMsgInfo.strMsgName     = "PKM2C_JUNBEIWAR_END_RANKS";
				gs_PBMsgInfo.tpCreateMsg    = typeof( PKM2C_JUNBEIWAR_END_RANKS );
				
				fldInfo = new CPBFieldInfo	(  1, "win_zhenyin_id",		false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  2, "lose_zhenyin_id",		false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// Fetching JunBeiWarEndInfo's descriptor here builds it first if it is not cached
				// yet; fields 3 and 4 reuse that same nested descriptor for two separate lists.
				fldInfo = new CPBFieldInfo	(  3, "win_info",					true,	true,	JunBeiWarEndInfo.GetPBMsgInfo(),		typeof( List< JunBeiWarEndInfo > ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  4, "lose_info",					true,	true,	JunBeiWarEndInfo.GetPBMsgInfo(),		typeof( List< JunBeiWarEndInfo > ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  5, "zhen_yin_score",			true,	true,	JunBeiZhenYinScore.GetPBMsgInfo(),	typeof( List< JunBeiZhenYinScore > ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// Called only after all five AddFldInfo calls, closing the field list for this
				// message.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}

        /// <summary>
        /// Stays null until the setter runs; the getter reads .Value, so reading win_zhenyin_id
        /// before any assignment throws InvalidOperationException instead of returning 0.
        /// </summary>
        private int? _win_zhenyin_id;
        public int win_zhenyin_id
        {
            get
            {
                return this._win_zhenyin_id.Value;
            }
            
            set	
            {
                this._win_zhenyin_id = value;
            }
        }
        
        private int? _lose_zhenyin_id;
        public int lose_zhenyin_id
        {
            get
            {
                return this._lose_zhenyin_id.Value;
            }
            
            set	
            {
                this._lose_zhenyin_id = value;
            }
        }
        
        /// <summary>
        /// Null until assigned, because nothing in this class creates an empty list.
        /// </summary>
        private List<JunBeiWarEndInfo> _win_info;
        public List<JunBeiWarEndInfo> win_info
        {
            get
            {
                return this._win_info;
            }
            
            set	
            {
                this._win_info = value;
            }
        }
        
        private List<JunBeiWarEndInfo> _lose_info;
        public List<JunBeiWarEndInfo> lose_info
        {
            get
            {
                return this._lose_info;
            }
            
            set	
            {
                this._lose_info = value;
            }
        }
        
        private List<JunBeiZhenYinScore> _zhen_yin_score;
        public List<JunBeiZhenYinScore> zhen_yin_score
        {
            get
            {
                return this._zhen_yin_score;
            }
            
            set	
            {
                this._zhen_yin_score = value;
            }
        }
	}
	
	
}
