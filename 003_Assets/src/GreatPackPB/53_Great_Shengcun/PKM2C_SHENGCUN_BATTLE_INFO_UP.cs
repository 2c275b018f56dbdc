/*
 * Describes a message holding only a list of camp_info_up entries, and builds one cached
 * descriptor for the PBBase serializer on first request.
 */
using System.Collections.Generic;
using PBBase;

namespace PackShengcun
{
	public class PKM2C_SHENGCUN_BATTLE_INFO_UP : PBBase.IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Stays null until assigned, because no empty list is created by default.
		/// </summary>
		private List<camp_info_up> _camps;
		public List<camp_info_up> camps
		{
			get{ return _camps; }
			set{ _camps = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo msgInfo = null;
			CPBFieldInfo fldInfo = null;
			
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PackShengcun.PKM2C_SHENGCUN_BATTLE_INFO_UP";
				gs_PBMsgInfo.strPkgName = "PackShengcun";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackShengcun.PKM2C_SHENGCUN_BATTLE_INFO_UP);
				
				// Calling camp_info_up.GetPBMsgInfo here builds that nested descriptor before this
				// field is added as field 1.
				fldInfo = new PBBase.CPBFieldInfo(1, "camps",
				                                  true, true, camp_info_up.GetPBMsgInfo(), typeof(List<camp_info_up>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
