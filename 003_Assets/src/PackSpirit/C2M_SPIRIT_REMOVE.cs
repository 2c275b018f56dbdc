/*
 * Carries a PackSpirit request holding a zhenfa_id and an effect_type string. GetPBMsgInfo
 * describes both fields once and caches the result. The properties read and write private backing
 * fields.
 */
using PBBase;

namespace PackSpirit
{
	public class C2M_SPIRIT_REMOVE : PBBase.IPBData
	{
		/// <summary>
		/// The value is kept in an int?, so an unset value stays distinct from 0. Reading it before
		/// any assignment throws InvalidOperationException from Nullable.Value.
		/// </summary>
		public int zhenfa_id
		{
			get
			{
				return this._zhenfa_id.Value;
			}
			set
			{
				this._zhenfa_id = new int?(value);
			}
		}

		public string effect_type
		{
			get
			{
				return this._effect_type;
			}
			set
			{
				this._effect_type = value;
			}
		}

		public C2M_SPIRIT_REMOVE()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_SPIRIT_REMOVE.gs_PBMsgInfo == null)
			{
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo.strPkgName = "PackSpirit";
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo.strMsgName = "C2M_SPIRIT_REMOVE";
				// The fields are registered in order, zhenfa_id then effect_type, and only then
				// does AddFldInfoFinished close the list.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, "zhenfa_id", false, false, null, typeof(int), 12, false, false);
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PBBase.CPBFieldInfo fieldInfo2 = new PBBase.CPBFieldInfo(2, "effect_type", false, false, null, typeof(string), 20, false, false);
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfo(fieldInfo2);
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfoFinished();
				C2M_SPIRIT_REMOVE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SPIRIT_REMOVE);
			}
			return C2M_SPIRIT_REMOVE.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _zhenfa_id;

		private string _effect_type;
	}
}
