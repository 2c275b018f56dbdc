/*
 * Describes a message of three int values, camp_id, life and total_life, and builds a cached
 * descriptor for the PBBase serializer. PKM2C_SHENGCUN_BATTLE_INFO_UP calls GetPBMsgInfo while
 * building its own descriptor, to describe each entry of its repeated camps field.
 */
using System;
using PBBase;

namespace PackShengcun
{
	public class camp_info_up : PBBase.IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;
		private System.Nullable<int> _camp_id = null;
		public int camp_id
		{
			// Each getter here throws InvalidOperationException if its field was never assigned,
			// so a message missing any of the three values can't be read through these properties.
			get{ return _camp_id.Value; }
			set{ _camp_id = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _life = null;
		public int life
		{
			get{ return _life.Value; }
			set{ _life = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _total_life = null;
		public int total_life
		{
			get{ return _total_life.Value; }
			set{ _total_life = new System.Nullable<int>(value); }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo msgInfo = null;
			CPBFieldInfo fldInfo = null;
			
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PackShengcun.camp_info_up";
				gs_PBMsgInfo.strPkgName = "PackShengcun";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackShengcun.camp_info_up);
				
				// All three fields use the same flags and INT32 wire type; only the number and
				// name differ.
				fldInfo = new PBBase.CPBFieldInfo(1, "camp_id",
				                                  false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new PBBase.CPBFieldInfo(2, "life",
				                                  false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new PBBase.CPBFieldInfo(3, "total_life",
				                                  false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
