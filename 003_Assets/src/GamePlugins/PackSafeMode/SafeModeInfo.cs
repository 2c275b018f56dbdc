/*
 * Defines a nested PackSafeMode record of four values and its cached descriptor, which
 * M2C_SAFE_MODE_INFO_GET embeds as a sub-message. Each property is nullable and passes its backing
 * field through unchanged, so an unset value reads as null instead of throwing. Each descriptor
 * entry passes false, true as its third and fourth arguments.
 */
using System;
using PBBase;

namespace PackSafeMode
{
	public class SafeModeInfo : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _redname;

		/// <summary>
		/// The byte fields are registered as PBDT_UINT8, and the CLR byte type limits their values
		/// to 0 through 255.
		/// </summary>
		private byte? _safe_mode;

		private int? _safe_mode_cool;

		private byte? _is_rn_dead;

		public int? redname
		{
			get
			{
				return this._redname;
			}
			set
			{
				this._redname = value;
			}
		}

		public byte? safe_mode
		{
			get
			{
				return this._safe_mode;
			}
			set
			{
				this._safe_mode = value;
			}
		}

		public int? safe_mode_cool
		{
			get
			{
				return this._safe_mode_cool;
			}
			set
			{
				this._safe_mode_cool = value;
			}
		}

		public byte? is_rn_dead
		{
			get
			{
				return this._is_rn_dead;
			}
			set
			{
				this._is_rn_dead = value;
			}
		}

		public SafeModeInfo()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built and cached on the first call. M2C_SAFE_MODE_INFO_GET's descriptor stores the
			// instance returned here as the nested descriptor for its field 1.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackSafeMode";
				gs_PBMsgInfo.strMsgName = "SafeModeInfo";
				gs_PBMsgInfo.tpCreateMsg = typeof(SafeModeInfo);
				CPBFieldInfo fld = new CPBFieldInfo(1, "redname", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(2, "safe_mode", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(3, "safe_mode_cool", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(4, "is_rn_dead", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
