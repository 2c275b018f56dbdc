/*
 * Holds a message with the same two fields and field numbers as B2C_RED_FLAGS, but it is
 * registered under the message name M2C_RED_FLAGS. GetPBMsgInfo fills a static descriptor once,
 * adding the list field and then the Hashtable field, both with the INT32 wire type.
 */
using System.Collections;
using System.Collections.Generic;
using PBBase;

namespace PackRedFlag
{
    public class M2C_RED_FLAGS : IPBData
    {
		/// <summary>
		/// Shared by all instances and separate from the B2C_RED_FLAGS descriptor; the new modifier
		/// hides an inherited member of the same name.
		/// </summary>
		private static new CPBMessageInfo gs_PBMsgInfo;
	
        
		//======begin of field list definition.================//
			private System.Collections.Generic.List<int> _own_redflag_ids;
			private System.Collections.Hashtable _redflag_2_uptimes;

		//======end of field list definition.==================//
	
			public M2C_RED_FLAGS()
			{
			
			}
			public static new CPBMessageInfo GetPBMsgInfo()
			{
				CPBFieldInfo kFieldInfo;
				if(gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new CPBMessageInfo();
					
					gs_PBMsgInfo.strPkgName = "PackRedFlag";
					gs_PBMsgInfo.strMsgName = "M2C_RED_FLAGS";
					gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RED_FLAGS);
					
					kFieldInfo = new CPBFieldInfo( 1, "own_redflag_ids", true, true, null, typeof(System.Collections.Generic.List< int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					// Uses the same argument pattern as field 2 of B2C_RED_FLAGS: false as the
					// third argument, followed by two extra arguments.
					kFieldInfo = new CPBFieldInfo( 2, "redflag_2_uptimes", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				return gs_PBMsgInfo;
			}
		//======begin of field list definition.================//
		
		//ID:1
		public System.Collections.Generic.List<int> own_redflag_ids
		{
			get { return _own_redflag_ids; }
			set { _own_redflag_ids = value; }
		}
		
		//ID:2
		public System.Collections.Hashtable redflag_2_uptimes
		{
			// Returns null when no table has been assigned, so callers need to check before they
			// enumerate it.
			get { return _redflag_2_uptimes; }
			set { _redflag_2_uptimes = value; }
		}
		
	//======end of field list definition.==================//
    }
}
