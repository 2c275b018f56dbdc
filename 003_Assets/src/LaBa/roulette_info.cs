/*
 * Describes a PackLaba message with five fields. times and now_id are ints, all_equips and
 * choose_equips are lists of roulette_equip, and geted_equips is a Hashtable. GetPBMsgInfo builds
 * the descriptor once and caches the result. It calls roulette_equip.GetPBMsgInfo for both list
 * fields, so they share one nested descriptor. The two int fields use nullable backing stores,
 * while the lists and the table stay null until assigned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLaba
{
	public class roulette_info : PBBase.IPBData
	{
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		
		public roulette_info()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo 	fldInfo;
			
			if( null == gs_PBMsgInfo )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName     = "PackLaba";
				gs_PBMsgInfo.strMsgName     = "PackLaba.roulette_info";
				gs_PBMsgInfo.tpCreateMsg    = typeof( roulette_info );
				
				fldInfo = new CPBFieldInfo	(  1, "times",						false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// The descriptor passed here is the one cached in roulette_equip, so fields 2 and
				// 3 point at the same object.
				fldInfo = new CPBFieldInfo	(  2, "all_equips",				true,	true,	roulette_equip.GetPBMsgInfo(),		typeof( List< roulette_equip > ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  3, "choose_equips",				true,	true,	roulette_equip.GetPBMsgInfo(),		typeof( List< roulette_equip > ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  4, "now_id",					false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// geted_equips is typed as a Hashtable but is declared with PBDT_INT32 and no
				// nested descriptor. It is the only field in this document whose eighth
				// constructor argument is true.
				fldInfo = new CPBFieldInfo	(  5, "geted_equips",				false,	true,	null,						typeof( Hashtable ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}

        /// <summary>
        /// The times getter reads .Value, so it throws InvalidOperationException if times is read
        /// before being set.
        /// </summary>
        private int? _times;
        public int times
        {
            get
            {
                return this._times.Value;
            }
            
            set	
            {
                this._times = value;
            }
        }
        
        private List<roulette_equip> _all_equips;
        public List<roulette_equip> all_equips
        {
            get
            {
                return this._all_equips;
            }
            
            set	
            {
                this._all_equips = value;
            }
        }
        
        private List<roulette_equip> _choose_equips;
        public List<roulette_equip> choose_equips
        {
            get
            {
                return this._choose_equips;
            }
            
            set	
            {
                this._choose_equips = value;
            }
        }
        
        private int? _now_id;
        public int now_id
        {
            get
            {
                return this._now_id.Value;
            }
            
            set	
            {
                this._now_id = value;
            }
        }
        
        /// <summary>
        /// Null until assigned; Hashtable is non-generic, so the property type fixes neither the
        /// key type nor the value type.
        /// </summary>
        private Hashtable _geted_equips;
        public Hashtable geted_equips
        {
            get
            {
                return this._geted_equips;
            }
            
            set	
            {
                this._geted_equips = value;
            }
        }
	}
	
	
}
