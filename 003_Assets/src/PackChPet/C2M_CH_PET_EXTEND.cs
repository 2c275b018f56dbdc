/*
 * Wraps one short, extend_num, as a message for the PBBase layer. GetPBMsgInfo builds its
 * one-field table on the first call and returns the cached object afterwards.
 */
using System;

namespace PackChPet
{
	public class C2M_CH_PET_EXTEND : global::PBBase.IPBData
	{
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private global::System.Nullable<short> _extend_num;

		public C2M_CH_PET_EXTEND()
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
				gs_PBMsgInfo.strMsgName = "C2M_CH_PET_EXTEND";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackChPet.C2M_CH_PET_EXTEND);
				// This field is registered with type short, unlike the int fields of the other pet
				// messages in this namespace.
				fld_info = new global::PBBase.CPBFieldInfo(1, "extend_num", false, false, null, typeof(short), 11, false, false);
				gs_PBMsgInfo.AddFldInfo(fld_info);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retV = gs_PBMsgInfo;
			return retV;
		}

		public short extend_num
		{
			get
			{
				// Throws InvalidOperationException if extend_num was never set, since the backing
				// Nullable<short> is still empty.
				return _extend_num.Value;
			}
			set
			{
				_extend_num = new global::System.Nullable<short>(value);
			}
		}
	}
}
