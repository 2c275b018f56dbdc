/*
 * Mirrors C2M_CH_PET_CHUANCHENG, with the same two Nullable<int> fields and field numbers, under
 * the message name M2C_CH_PET_CHUANCHENG. GetPBMsgInfo builds the PBBase table on its first call
 * and returns the cached object on every later call.
 */
using System;

namespace PackChPet
{
	public class M2C_CH_PET_CHUANCHENG : global::PBBase.IPBData
	{
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private global::System.Nullable<int> _chcheng_cpid;

		private global::System.Nullable<int> _jicheng_cpid;

		public M2C_CH_PET_CHUANCHENG()
		{
		}

		public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			global::PBBase.CPBFieldInfo fld_info = null;
			global::PBBase.CPBMessageInfo retV = null;
			bool is_first_create = (gs_PBMsgInfo == null);
			// Only the first call fills the table; after that the cached object is returned as it
			// is.
			if (is_first_create)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PBBase";
				gs_PBMsgInfo.strMsgName = "M2C_CH_PET_CHUANCHENG";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackChPet.M2C_CH_PET_CHUANCHENG);
				fld_info = new global::PBBase.CPBFieldInfo(1, "chcheng_cpid", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fld_info);
				fld_info = new global::PBBase.CPBFieldInfo(2, "jicheng_cpid", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fld_info);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retV = gs_PBMsgInfo;
			return retV;
		}

		public int chcheng_cpid
		{
			get
			{
				// Throws InvalidOperationException when chcheng_cpid has not been set on this
				// instance.
				return _chcheng_cpid.Value;
			}
			set
			{
				_chcheng_cpid = new global::System.Nullable<int>(value);
			}
		}

		public int jicheng_cpid
		{
			get
			{
				// The same precondition holds here: jicheng_cpid must be set before it is read.
				return _jicheng_cpid.Value;
			}
			set
			{
				_jicheng_cpid = new global::System.Nullable<int>(value);
			}
		}
	}
}
