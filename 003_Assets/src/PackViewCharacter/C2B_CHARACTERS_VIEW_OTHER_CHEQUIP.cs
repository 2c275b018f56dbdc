/*
 * Describes a message that pairs view_gcid with a list of int equipment ids, and stores both
 * values. GetPBMsgInfo builds the shared schema once: tag 1 is a single UInt64 and tag 2 a list of
 * Int32.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackViewCharacter
{
	public class C2B_CHARACTERS_VIEW_OTHER_CHEQUIP: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2B_CHARACTERS_VIEW_OTHER_CHEQUIP()
		{
			
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackView";
				gs_PBMsgInfo.strMsgName = "C2B_CHARACTERS_VIEW_OTHER_CHEQUIP";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARACTERS_VIEW_OTHER_CHEQUIP);
				
				{
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						1,
						"view_gcid",
						false,
						false,
						null,
						typeof(System.UInt64),
						(int)PBBase.PBMSG_DATATYPE.PBDT_UINT64);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				{
					// Unlike the ChEquipSimple lists in this namespace, this repeated field holds
					// plain ints. So no nested message info is passed, and the data type is
					// PBDT_INT32 rather than PBDT_MESSAGE.
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						2,
						"ch_equip_ids",
						true,
						true,
						null,
						typeof(System.Collections.Generic.List<int>),
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		// view_gcid
		private System.Nullable<System.UInt64> _view_gcid;
		public System.UInt64 view_gcid
		{
			get
			{
				// Throws InvalidOperationException if read before it is assigned.
				return _view_gcid.Value;
			}
			set
            {
				_view_gcid = value;
			}
		}
		// ch_equip_ids
		private System.Collections.Generic.List<int> _ch_equip_ids;
		public System.Collections.Generic.List<int> ch_equip_ids
		{
			get
			{
				// Null until assigned; no empty list is created here.
				return _ch_equip_ids;
			}
			set
            {
				_ch_equip_ids = value;
			}
		}
	}
}
