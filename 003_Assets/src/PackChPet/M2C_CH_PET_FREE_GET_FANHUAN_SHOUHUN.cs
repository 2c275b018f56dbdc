/*
 * Describes a message with one Hashtable field, cpid2shouhun, for the PBBase layer. GetPBMsgInfo
 * builds its field table once and caches it in gs_PBMsgInfo.
 */
namespace PackChPet
{
	public class M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN : global::PBBase.IPBData
	{
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private global::System.Collections.Hashtable _cpid2shouhun;

		public M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN()
		{
		}

		public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			global::PBBase.CPBFieldInfo fld_info = null;
			global::PBBase.CPBMessageInfo retV = null;
			bool is_first_create = (gs_PBMsgInfo == null);
			if (is_first_create)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PBBase";
				gs_PBMsgInfo.strMsgName = "M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackChPet.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN);
				// This field is registered under number 2, not 1. Its flag pattern (false, true,
				// then true in the eighth argument) differs from the list fields in this
				// namespace.
				fld_info = new global::PBBase.CPBFieldInfo(2, "cpid2shouhun", false, true, null, typeof(global::System.Collections.Hashtable), 12, true, false);
				gs_PBMsgInfo.AddFldInfo(fld_info);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retV = gs_PBMsgInfo;
			return retV;
		}

		public global::System.Collections.Hashtable cpid2shouhun
		{
			get
			{
				// Returns null until assigned. The Hashtable's keys and values are untyped
				// objects.
				return _cpid2shouhun;
			}
			set
			{
				_cpid2shouhun = value;
			}
		}
	}
}
