/*
 * Describes a PackLaba message holding an int num and a list of int cards, numbered 1 and 2.
 * GetPBMsgInfo builds and caches the descriptor on its first call. Because cards holds plain int
 * values, its field info passes null instead of a nested descriptor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLaba
{
	public class scroll : PBBase.IPBData
	{
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		
		public scroll()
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
				gs_PBMsgInfo.strMsgName     = "PackLaba.scroll";
				gs_PBMsgInfo.tpCreateMsg    = typeof( scroll );
				
				fldInfo = new CPBFieldInfo	(  1, "num",						false,	false,	null,						typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// Here List<int> is paired with PBDT_INT32, whereas the lists of messages
				// elsewhere in this document are paired with PBDT_MESSAGE.
				fldInfo = new CPBFieldInfo	(  2, "cards",						true,	true,	null,						typeof( List< int > ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}

        /// <summary>
        /// Reading num throws InvalidOperationException until a value is assigned, whereas cards
        /// simply reads as null.
        /// </summary>
        private int? _num;
        public int num
        {
            get
            {
                return this._num.Value;
            }
            
            set	
            {
                this._num = value;
            }
        }
        
        private List<int> _cards;
        public List<int> cards
        {
            get
            {
                return this._cards;
            }
            
            set	
            {
                this._cards = value;
            }
        }
	}
	
	
}
