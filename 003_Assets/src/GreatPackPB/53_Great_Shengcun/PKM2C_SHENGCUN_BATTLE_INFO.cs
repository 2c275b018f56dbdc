/*
 * Describes a message carrying two uint times and a list of camp_info entries, and builds a shared
 * field descriptor for the PBBase serializer. The properties hold the data. GetPBMsgInfo lists
 * each field's number, name and wire type, and pulls in camp_info's own descriptor for the
 * repeated field.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackShengcun
{
	public class PKM2C_SHENGCUN_BATTLE_INFO : PBBase.IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;
		private System.Nullable<uint> _start_time = null;
		public uint start_time
		{
			// Reading this before a value is assigned throws InvalidOperationException, because
			// the backing Nullable is still empty; end_time behaves the same way.
			get{ return _start_time.Value; }
			set{ _start_time = new System.Nullable<uint>(value); }
		}
		private System.Nullable<uint> _end_time = null;
		public uint end_time
		{
			get{ return _end_time.Value; }
			set{ _end_time = new System.Nullable<uint>(value); }
		}
		/// <summary>
		/// Unlike the two times, the list is a plain reference and stays null until it is assigned.
		/// </summary>
		private List<camp_info> _camps;
		public List<camp_info> camps
		{
			get{ return _camps; }
			set{ _camps = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo msgInfo = null;
			CPBFieldInfo fldInfo = null;
			
			// The descriptor is built on the first call only, and every later call returns the
			// same cached instance.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PackShengcun.PKM2C_SHENGCUN_BATTLE_INFO";
				gs_PBMsgInfo.strPkgName = "PackShengcun";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackShengcun.PKM2C_SHENGCUN_BATTLE_INFO);
				
				fldInfo = new PBBase.CPBFieldInfo(1, "start_time",
				                                  false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new PBBase.CPBFieldInfo(2, "end_time",
				                                  false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// Both flags are true only for this field. The element descriptor is fetched here,
				// so camp_info's descriptor is built before this field is added.
				fldInfo = new PBBase.CPBFieldInfo(3, "camps",
				                                  true, true, camp_info.GetPBMsgInfo(), typeof(List<camp_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
