/*
 * Declares the master skill messages in package PackMasterSkill: a per-skill record of id and
 * level, an empty info request, an info reply holding a list of those records plus cur_exp, and a
 * level-up request naming one skill id. Each class lazily builds and caches its own CPBMessageInfo
 * schema in GetPBMsgInfo. The schema of M2C_MASTERSKILL_INFO refers to the one of
 * master_skill_detail, so building the reply also builds the detail schema if it does not exist
 * yet. Scalar int getters read a nullable backing field with .Value and throw if the field was
 * never set.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackMasterSkill
{
	#region Message Declaration
	//master_skill_detail Message
	public class master_skill_detail : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public master_skill_detail()
		{
		}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(master_skill_detail);
				gs_PBMsgInfo.strMsgName = "master_skill_detail";
				gs_PBMsgInfo.strPkgName = "PackMasterSkill";
				
				CPBFieldInfo stPBFieldInfo;
				
				// Two int32 fields, tags 1 and 2; neither flag argument is set, unlike the list
				// field in the reply.
				stPBFieldInfo = new CPBFieldInfo(1, "masterskill_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}					
		
		#region Field PropertyDefinition
		private System.Nullable<int> _masterskill_id = null;
		public int masterskill_id 
        {
            get 
            {
            	// Throws InvalidOperationException when masterskill_id was never assigned; level
            	// behaves the same.
            	return this._masterskill_id.Value;
            }
            set 
            {
            	this._masterskill_id = value;
            }
        }
		
		private System.Nullable<int> _level = null;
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
		
        #endregion
	}
	
	
	//C2M_MASTERSKILL_INFO Message
	public class C2M_MASTERSKILL_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2M_MASTERSKILL_INFO()
		{
		}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MASTERSKILL_INFO);
				gs_PBMsgInfo.strMsgName = "C2M_MASTERSKILL_INFO";
				gs_PBMsgInfo.strPkgName = "PackMasterSkill";
				
				
				// No AddFldInfo call comes before this, so the schema has zero fields and the
				// class declares no properties.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}					
	}
	
	
	//M2C_MASTERSKILL_INFO Message
	public class M2C_MASTERSKILL_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public M2C_MASTERSKILL_INFO()
		{
		}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MASTERSKILL_INFO);
				gs_PBMsgInfo.strMsgName = "M2C_MASTERSKILL_INFO";
				gs_PBMsgInfo.strPkgName = "PackMasterSkill";
				
				CPBFieldInfo stPBFieldInfo;
				
				// The only message-typed field in this file: both flag arguments are true, the
				// nested schema comes from master_skill_detail.GetPBMsgInfo(), and the CLR type is
				// a List, so this call also fills the detail cache on first use.
				stPBFieldInfo = new CPBFieldInfo(1, "details", true, true, master_skill_detail.GetPBMsgInfo(), typeof(List<master_skill_detail>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(2, "cur_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}					
		
		#region Field PropertyDefinition
		private List<master_skill_detail> _details = null;
		public List<master_skill_detail> details 
        {
            get 
            {
            	// Returns the list itself, which is null until assigned; the getter never creates
            	// an empty list.
            	return this._details;
            }
            set 
            {
            	this._details = value;
            }
        }
		
		private System.Nullable<int> _cur_exp = null;
		public int cur_exp 
        {
            get 
            {
            	// cur_exp has no fallback: reading it before a value is set throws.
            	return this._cur_exp.Value;
            }
            set 
            {
            	this._cur_exp = value;
            }
        }
		
        #endregion
	}
	
	
	//C2M_MASTERSKILL_LVUP Message
	public class C2M_MASTERSKILL_LVUP : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2M_MASTERSKILL_LVUP()
		{
		}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MASTERSKILL_LVUP);
				gs_PBMsgInfo.strMsgName = "C2M_MASTERSKILL_LVUP";
				gs_PBMsgInfo.strPkgName = "PackMasterSkill";
				
				CPBFieldInfo stPBFieldInfo;
				
				// A single field with the same tag 1, name and type as masterskill_id in
				// master_skill_detail.
				stPBFieldInfo = new CPBFieldInfo(1, "masterskill_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}					
		
		#region Field PropertyDefinition
		private System.Nullable<int> _masterskill_id = null;
		public int masterskill_id 
        {
            get 
            {
            	return this._masterskill_id.Value;
            }
            set 
            {
            	this._masterskill_id = value;
            }
        }
		
        #endregion
	}
	#endregion
}
