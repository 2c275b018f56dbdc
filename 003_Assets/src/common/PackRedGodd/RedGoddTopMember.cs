/*
 * Holds a message of eleven fields that mixes Int32, byte, uint and string values. GetPBMsgInfo
 * builds a static descriptor once, registering fields 1 through 11 in order before it calls
 * AddFldInfoFinished. Fields 1 to 9 are stored as nullable or reference backing fields but exposed
 * as plain values. Fields 10 and 11 are exposed as Nullable<Int32>, so callers can tell whether
 * they were set. The field numbers in the descriptor match the ID comments on the properties.
 */
using System;
using PBBase;

namespace PackRedGodd
{
    public class RedGoddTopMember : IPBData
    {
		/// <summary>
		/// Null until the first GetPBMsgInfo call, after which every instance shares it; the new
		/// modifier hides an inherited member of the same name.
		/// </summary>
		private static new CPBMessageInfo gs_PBMsgInfo;
	
        
		//======begin of field list definition.================//
			private Nullable<Int32> _id;
			private string _nick;
			private Nullable<Int32> _prof;
			private string _gang_title;
			private Nullable<Int32> _gang_type;
			private Nullable<Int32> _level;
			private Nullable<byte> _rank;
			private Nullable<uint> _pid;
			private Nullable<Int32> _score;
			private Nullable<Int32> _oldrank;
			private Nullable<Int32> _gang_badge_id;

		//======end of field list definition.==================//
	
			public RedGoddTopMember()
			{
			
			}
			/// <summary>
			/// Returns the cached descriptor on later calls. Any new field must be added before
			/// AddFldInfoFinished, with a number that is not already used.
			/// </summary>
			public static new CPBMessageInfo GetPBMsgInfo()
			{
				CPBFieldInfo kFieldInfo;
				if(gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new CPBMessageInfo();
					
					gs_PBMsgInfo.strPkgName = "PackRedGodd";
					gs_PBMsgInfo.strMsgName = "RedGoddTopMember";
					gs_PBMsgInfo.tpCreateMsg = typeof(RedGoddTopMember);
					
					kFieldInfo = new CPBFieldInfo( 1, "id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 2, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 3, "prof", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 4, "gang_title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 5, "gang_type", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 6, "level", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					// The byte property is paired with an 8-bit unsigned wire type, so rank only
					// holds values from 0 to 255; 256 cannot be stored.
					kFieldInfo = new CPBFieldInfo( 7, "rank", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					// pid is the one uint field and uses the UINT32 wire type, so it holds values
					// from 0 to 4294967295.
					kFieldInfo = new CPBFieldInfo( 8, "pid", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 9, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					// Fields 10 and 11 pass true as the fourth constructor argument, where fields
					// 1 to 9 pass false, and their properties keep the nullable type.
					kFieldInfo = new CPBFieldInfo( 10, "oldrank", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );

					kFieldInfo = new CPBFieldInfo( 11, "gang_badge_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 );
					gs_PBMsgInfo.AddFldInfo( kFieldInfo );
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				return gs_PBMsgInfo;
			}
		//======begin of field list definition.================//
		
		//ID:1
		public int id
		{
			// Throws InvalidOperationException when id was never set, because the getter reads
			// .Value. The getters for prof, gang_type, level, rank, pid and score behave the same
			// way.
			get { return _id.Value; }
			set { _id = value; }
		}
		
		//ID:2
		public string nick
		{
			// String getters return null when unset instead of throwing.
			get { return _nick; }
			set { _nick = value; }
		}
		
		//ID:3
		public int prof
		{
			get { return _prof.Value; }
			set { _prof = value; }
		}
		
		//ID:4
		public string gang_title
		{
			get { return _gang_title; }
			set { _gang_title = value; }
		}
		
		//ID:5
		public int gang_type
		{
			get { return _gang_type.Value; }
			set { _gang_type = value; }
		}
		
		//ID:6
		public int level
		{
			get { return _level.Value; }
			set { _level = value; }
		}
		
		//ID:7
		public byte rank
		{
			get { return _rank.Value; }
			set { _rank = value; }
		}
		
		//ID:8
		public uint pid
		{
			get { return _pid.Value; }
			set { _pid = value; }
		}
		
		//ID:9
		public int score
		{
			get { return _score.Value; }
			set { _score = value; }
		}
		
		//ID:10
		public Nullable<Int32> oldrank
		{
			// Returns the nullable as it is, so an instance where oldrank was never set yields
			// null instead of an exception.
			get { return _oldrank; }
			set { _oldrank = value; }
		}
		
		//ID:11
		public Nullable<Int32> gang_badge_id
		{
			// Like oldrank, this returns null when unset, so callers should test HasValue before
			// they read Value.
			get { return _gang_badge_id; }
			set { _gang_badge_id = value; }
		}
		
	//======end of field list definition.==================//
    }
}
