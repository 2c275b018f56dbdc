/*
 * Holds a message with two 32-bit integer fields and one string field, plus a descriptor shared by
 * all instances. GetPBMsgInfo records the package and message names, the type to instantiate, and
 * each field's number, name, CLR type and wire data type, so the PBBase layer can match field
 * numbers to the properties below.
 */
using System;
using PBBase;

namespace PackRandomFireworks
{
    public class B2C_RANDOM_FIREWORKS_CONFIG : IPBData
    {
		/// <summary>
		/// Shared by every instance and null until the first GetPBMsgInfo call; the new modifier
		/// hides an inherited member of the same name.
		/// </summary>
		private static new CPBMessageInfo gs_PBMsgInfo;
	
        
		//======begin of field list definition.================//
			private Nullable<Int32> _begin_time;
			private Nullable<Int32> _end_time;
			private string _effects_ids;

		//======end of field list definition.==================//
	
			public B2C_RANDOM_FIREWORKS_CONFIG()
			{
			
			}
			/// <summary>
			/// Builds the descriptor on the first call and returns the cached one after that.
			/// AddFldInfoFinished runs only after all three fields have been added.
			/// </summary>
			public static new CPBMessageInfo GetPBMsgInfo()
			{
				CPBFieldInfo kFieldInfo;
				if(gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new CPBMessageInfo();
					
					gs_PBMsgInfo.strPkgName = "PackRandomFireworks";
					gs_PBMsgInfo.strMsgName = "B2C_RANDOM_FIREWORKS_CONFIG";
					gs_PBMsgInfo.tpCreateMsg = typeof(B2C_RANDOM_FIREWORKS_CONFIG);
					
					kFieldInfo = new CPBFieldInfo( 1, "begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 2, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 3, "effects_ids", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				return gs_PBMsgInfo;
			}
		//======begin of field list definition.================//
		
		//ID:1
		public int begin_time
		{
			// Throws InvalidOperationException if begin_time was never set, because the backing
			// field starts as null; end_time behaves the same way.
			get { return _begin_time.Value; }
			set { _begin_time = value; }
		}
		
		//ID:2
		public int end_time
		{
			get { return _end_time.Value; }
			set { _end_time = value; }
		}
		
		//ID:3
		public string effects_ids
		{
			get { return _effects_ids; }
			set { _effects_ids = value; }
		}
		
	//======end of field list definition.==================//
    }
}
