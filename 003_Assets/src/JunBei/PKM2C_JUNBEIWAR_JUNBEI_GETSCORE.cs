/*
 * Describes a one-field message in PackJunBeiWar whose only field, number 1 named pos, carries a
 * nested PackLinwei.pos. GetPBMsgInfo builds that descriptor once, pulling in PackLinwei.pos's own
 * descriptor, and caches it in a static field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackJunBeiWar
{
	public class PKM2C_JUNBEIWAR_JUNBEI_GETSCORE : PBBase.IPBData
	{
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		
		public PKM2C_JUNBEIWAR_JUNBEI_GETSCORE()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo 	fldInfo;
			
			if( null == gs_PBMsgInfo )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName     = "PackJunBeiWar";
				gs_PBMsgInfo.strMsgName     = "PKM2C_JUNBEIWAR_JUNBEI_GETSCORE";
				gs_PBMsgInfo.tpCreateMsg    = typeof( PKM2C_JUNBEIWAR_JUNBEI_GETSCORE );
				
				fldInfo = new CPBFieldInfo	(  1, "pos",						false,	false,	PackLinwei.pos.GetPBMsgInfo(),		typeof( PackLinwei.pos ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}

        /// <summary>
        /// Plain reference field with no nullable wrapper, so an unset pos reads as null rather
        /// than throwing.
        /// </summary>
        private PackLinwei.pos _pos;
        public PackLinwei.pos pos
        {
            get
            {
                return this._pos;
            }
            
            set	
            {
                this._pos = value;
            }
        }
	}
	
	
}
