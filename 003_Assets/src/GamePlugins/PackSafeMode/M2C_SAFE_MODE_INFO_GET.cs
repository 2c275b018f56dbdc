/*
 * Defines a PackSafeMode message that pairs a nested SafeModeInfo with an integer, plus a cached
 * descriptor for both. Field 1 is typed PBDT_MESSAGE and carries SafeModeInfo's own descriptor, so
 * the first call here also builds that one.
 */
using PBBase;

namespace PackSafeMode
{
	public class M2C_SAFE_MODE_INFO_GET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private SafeModeInfo _safe_mode_info;

		/// <summary>
		/// Read through .Value, so redname_restore_ltime throws InvalidOperationException if never
		/// set, while safe_mode_info just returns null.
		/// </summary>
		private int? _redname_restore_ltime;

		public SafeModeInfo safe_mode_info
		{
			get
			{
				return this._safe_mode_info;
			}
			set
			{
				this._safe_mode_info = value;
			}
		}

		public int redname_restore_ltime
		{
			get
			{
				return this._redname_restore_ltime.Value;
			}
			set
			{
				this._redname_restore_ltime = new int?(value);
			}
		}

		public M2C_SAFE_MODE_INFO_GET()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackSafeMode";
				gs_PBMsgInfo.strMsgName = "M2C_SAFE_MODE_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SAFE_MODE_INFO_GET);
				CPBFieldInfo fld = new CPBFieldInfo(1, "safe_mode_info", false, false, SafeModeInfo.GetPBMsgInfo(), typeof(SafeModeInfo), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(2, "redname_restore_ltime", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
