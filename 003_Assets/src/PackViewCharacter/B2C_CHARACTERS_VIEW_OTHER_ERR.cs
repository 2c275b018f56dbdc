/*
 * Describes a message with a single int field, other_view_type, at tag 1, and stores its value.
 * GetPBMsgInfo lazily creates one shared schema table that names this type.
 */
using System;
using PBBase;

namespace PackViewCharacter
{
	public class B2C_CHARACTERS_VIEW_OTHER_ERR: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		
		public B2C_CHARACTERS_VIEW_OTHER_ERR()
		{
			
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackView";
				gs_PBMsgInfo.strMsgName = "B2C_CHARACTERS_VIEW_OTHER_ERR";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARACTERS_VIEW_OTHER_ERR);
				
				{
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						1,
						"other_view_type",
						false,
						false,
						null,
						typeof(System.Int32),
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				
				// Runs once, after the only field description has been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		// other_view_type
		private System.Nullable<int> _other_view_type;
		public int other_view_type
		{
			get
			{
				// .Value throws InvalidOperationException if other_view_type was never assigned,
				// so the message must be filled before this is read.
				return _other_view_type.Value;
			}
			set
            {
				_other_view_type = value;
			}
		}
	}
}
