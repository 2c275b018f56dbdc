/*
 * Describes one skill entry with a required id, a required level and an optional locked value, all
 * int32; ChDragon's skills list holds these entries. GetPBMsgInfo builds the descriptor on first
 * call and caches it, and ChDragon's descriptor reuses that cached instance.
 */
using System;
namespace PackDragon
{    //dragon_skill
    public class dragon_skill : PBBase.IPBData
	{
		public dragon_skill ()
		{
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "dragon_skill";
				gs_PBMsgInfo.tpCreateMsg = typeof( dragon_skill );
				
				PBBase.CPBFieldInfo pbfiNew = null;
				//	required int32 id = 1 ;
				pbfiNew = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	required int32 level = 2 ;
				pbfiNew = new PBBase.CPBFieldInfo( 2, "level", false, false, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int32 locked = 3 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 3, "locked", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//	Accessable Field Instance
		private System.Int32? _id;
		public System.Int32 id
		{
			get
			{
				// Both required getters cast the nullable backing field, so reading id or level
				// before it is set throws InvalidOperationException.
				return (System.Int32)_id;
			}
			set
			{ 
				_id = value;
			}
		}
		
		private System.Int32? _level;
		public System.Int32 level
		{
			get
			{
				return (System.Int32)_level;
			}
			set
			{ 
				_level = value;
			}
		}
		
		private System.Int32? _locked;
		public System.Int32? locked
		{
			get
			{
				// Returns null when unset; locked is the only field here that can be left out
				// without making its getter throw.
				return (System.Int32?)_locked;
			}
			set
			{ 
				_locked = value;
			}
		}
		
	}

}
