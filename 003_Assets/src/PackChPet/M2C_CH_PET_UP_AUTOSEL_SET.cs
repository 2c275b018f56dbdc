/*
 * Has the same shape as C2M_CH_PET_UP_AUTOSEL_SET: one List<int> field, up_autosel_set, registered
 * the same way but under the name M2C_CH_PET_UP_AUTOSEL_SET.
 */
using System.Collections.Generic;

namespace PackChPet
{
	public class M2C_CH_PET_UP_AUTOSEL_SET : global::PBBase.IPBData
	{
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private global::System.Collections.Generic.List<int> _up_autosel_set;

		public M2C_CH_PET_UP_AUTOSEL_SET()
		{
		}

		public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			global::PBBase.CPBFieldInfo fld_info = null;
			global::PBBase.CPBMessageInfo retV = null;
			bool is_first_create = (gs_PBMsgInfo == null);
			// The first call creates and fills the table; later calls return the cached
			// gs_PBMsgInfo.
			if (is_first_create)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PBBase";
				gs_PBMsgInfo.strMsgName = "M2C_CH_PET_UP_AUTOSEL_SET";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackChPet.M2C_CH_PET_UP_AUTOSEL_SET);
				fld_info = new global::PBBase.CPBFieldInfo(1, "up_autosel_set", true, true, null, typeof(global::System.Collections.Generic.List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fld_info);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retV = gs_PBMsgInfo;
			return retV;
		}

		public global::System.Collections.Generic.List<int> up_autosel_set
		{
			get
			{
				// Returns null until a list is assigned.
				return _up_autosel_set;
			}
			set
			{
				// Keeps the given list by reference; no copy is made.
				_up_autosel_set = value;
			}
		}
	}
}
