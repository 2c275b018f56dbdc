/*
 * Describes a message carrying a 64-bit view_gcid and a list of ChEquipSimple records, and holds
 * their values before encoding or after decoding. GetPBMsgInfo builds the schema table on its
 * first call and returns that same static instance afterwards. The table names this class as the
 * type to create. For the nested equipment entries, the table gets its schema by calling
 * ChEquipSimple.GetPBMsgInfo while it is being built.
 */
using System;
using System.Collections.Generic;
using PBBase;

using PackChEquip;

namespace PackViewCharacter
{
	public class B2C_CHARACTERS_VIEW_OTHER_CHEQUIP: PBBase.IPBData
	{
		/// <summary>
		/// Shared by every instance and built lazily by GetPBMsgInfo; null means the table has not
		/// been built yet.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		
		public B2C_CHARACTERS_VIEW_OTHER_CHEQUIP()
		{
			
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackView";
				gs_PBMsgInfo.strMsgName = "B2C_CHARACTERS_VIEW_OTHER_CHEQUIP";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARACTERS_VIEW_OTHER_CHEQUIP);
				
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
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						2,
						"ch_equips",
						true,
						true,
						PackChEquip.ChEquipSimple.GetPBMsgInfo(),
						typeof(System.Collections.Generic.List<PackChEquip.ChEquipSimple>),
						(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				
				// Closes the table once both field descriptions (tags 1 and 2) have been added;
				// the null check above keeps this block from running a second time.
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
				// Reading this before a value is set throws InvalidOperationException, because the
				// backing Nullable is empty.
				return _view_gcid.Value;
			}
			set
            {
				_view_gcid = value;
			}
		}
		// ch_equips
		private System.Collections.Generic.List<PackChEquip.ChEquipSimple> _ch_equips;
		public System.Collections.Generic.List<PackChEquip.ChEquipSimple> ch_equips
		{
			get
			{
				// Null when never assigned; nothing in this class creates an empty list.
				return _ch_equips;
			}
			set
            {
				_ch_equips = value;
			}
		}
	}
}
