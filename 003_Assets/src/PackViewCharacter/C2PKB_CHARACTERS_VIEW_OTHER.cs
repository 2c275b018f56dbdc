/*
 * Describes a message with only view_gcid (tag 1, UInt64) and holds its value. Its field layout
 * matches C2B_CHARACTERS_VIEW_OTHER; only the message name and the created type differ.
 */
using System;
using PBBase;

namespace PackViewCharacter
{
	public class C2PKB_CHARACTERS_VIEW_OTHER: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2PKB_CHARACTERS_VIEW_OTHER()
		{
			
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackView";
				gs_PBMsgInfo.strMsgName = "C2PKB_CHARACTERS_VIEW_OTHER";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_CHARACTERS_VIEW_OTHER);
				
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
				// Reading an unset view_gcid throws InvalidOperationException, because the backing
				// Nullable is empty.
				return _view_gcid.Value;
			}
			set
            {
				_view_gcid = value;
			}
		}
	}
}
