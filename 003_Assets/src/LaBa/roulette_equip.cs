/*
 * Describes a PackLaba message with four int fields, id, equip_id, equip_num and level, numbered 1
 * to 4. GetPBMsgInfo fills a static CPBMessageInfo on its first call and returns that same object
 * on every later call. roulette_info also calls it to describe its all_equips and choose_equips
 * lists. Each property stores its value in a nullable int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLaba
{
	public class roulette_equip : PBBase.IPBData
	{
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		
		public roulette_equip()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo 	fldInfo;
			
			// Only the first call builds the descriptor; later calls return the cached one without
			// adding the fields again.
			if( null == gs_PBMsgInfo )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName     = "PackLaba";
				// Unlike the PackJunBeiWar messages in this document, this message name carries
				// the package prefix.
				gs_PBMsgInfo.strMsgName     = "PackLaba.roulette_equip";
				gs_PBMsgInfo.tpCreateMsg    = typeof( roulette_equip );
				
				fldInfo = new CPBFieldInfo	(  1, "id",						false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  2, "equip_id",					false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  3, "equip_num",					false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new CPBFieldInfo	(  4, "level",						false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}

        /// <summary>
        /// Null until set; the id getter reads .Value, so reading id on an object whose id was
        /// never assigned throws InvalidOperationException.
        /// </summary>
        private int? _id;
        public int id
        {
            get
            {
                return this._id.Value;
            }
            
            set	
            {
                this._id = value;
            }
        }
        
        private int? _equip_id;
        public int equip_id
        {
            get
            {
                return this._equip_id.Value;
            }
            
            set	
            {
                this._equip_id = value;
            }
        }
        
        private int? _equip_num;
        public int equip_num
        {
            get
            {
                return this._equip_num.Value;
            }
            
            set	
            {
                this._equip_num = value;
            }
        }
        
        /// <summary>
        /// Same pattern as the fields above: the level getter reads .Value and throws if level was
        /// never set.
        /// </summary>
        private int? _level;
        public int level
        {
            get
            {
                return this._level.Value;
            }
            
            set	
            {
                this._level = value;
            }
        }
	}
	
	
}
