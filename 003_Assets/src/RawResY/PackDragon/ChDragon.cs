/*
 * Describes a dragon record with a required id, optional int32 fight_capacity, level, star and
 * jihuo fields, and a repeated skills list of dragon_skill entries. GetPBMsgInfo registers each
 * field once, with its number, name, CLR type and data type constant, then caches the descriptor.
 * The skills entry requests dragon_skill's descriptor, so that descriptor is built first.
 */
using System;
using System.Collections.Generic;
namespace PackDragon
{    //ChDragon
    public class ChDragon : PBBase.IPBData
	{
		public ChDragon ()
		{
		}
		
		/// <summary>
		/// Null until the first GetPBMsgInfo call; the descriptors of messages that embed ChDragon
		/// share this same instance.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "ChDragon";
				gs_PBMsgInfo.tpCreateMsg = typeof( ChDragon );
				
				PBBase.CPBFieldInfo pbfiNew = null;
				//	required int32 id = 1 ;
				pbfiNew = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int32 fight_capacity = 2 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 2, "fight_capacity", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int32 level = 3 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 3, "level", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int32 star = 4 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 4, "star", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	repeated dragon_skill skills = 5 ;
				pbfiNew = new PBBase.CPBFieldInfo( 5, "skills", true, true, dragon_skill.GetPBMsgInfo(), typeof( System.Collections.Generic.List<dragon_skill> ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int32 jihuo = 6 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 6, "jihuo", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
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
				// Throws InvalidOperationException if id was never set.
				return (System.Int32)_id;
			}
			set
			{ 
				_id = value;
			}
		}
		
		private System.Int32? _fight_capacity;
		public System.Int32? fight_capacity
		{
			get
			{
				// Returns null when unset; this getter does not apply the schema default of 0.
				return (System.Int32?)_fight_capacity;
			}
			set
			{ 
				_fight_capacity = value;
			}
		}
		
		private System.Int32? _level;
		public System.Int32? level
		{
			get
			{
				return (System.Int32?)_level;
			}
			set
			{ 
				_level = value;
			}
		}
		
		private System.Int32? _star;
		public System.Int32? star
		{
			get
			{
				return (System.Int32?)_star;
			}
			set
			{ 
				_star = value;
			}
		}
		
		private System.Collections.Generic.List<dragon_skill> _skills;
		public System.Collections.Generic.List<dragon_skill> skills
		{
			get
			{
				// Null until a list is assigned; nothing here creates one, so callers must assign
				// a list before adding skills.
				return (System.Collections.Generic.List<dragon_skill>)_skills;
			}
			set
			{ 
				_skills = value;
			}
		}
		
		private System.Int32? _jihuo;
		public System.Int32? jihuo
		{
			get
			{
				return (System.Int32?)_jihuo;
			}
			set
			{ 
				_jihuo = value;
			}
		}
		
	}

}
