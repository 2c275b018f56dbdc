/*
 * Describes a PackSpirit response with a zhenfa_id, an effect_type string and a nested Zhenfa
 * message named update_zhenfa. GetPBMsgInfo builds the field list once into gs_PBMsgInfo, and
 * building it also fetches Zhenfa's own message info for the nested field.
 */
using PBBase;

namespace PackSpirit
{
	public class M2C_SPIRIT_REMOVE : PBBase.IPBData
	{
		/// <summary>
		/// Reading this before it is set throws, because the getter unwraps the int? with Value.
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

		/// <summary>
		/// The reference is stored as given and is null until assigned.
		/// </summary>
		public Zhenfa update_zhenfa
		{
			get
			{
				return this._update_zhenfa;
			}
			set
			{
				this._update_zhenfa = value;
			}
		}

		public M2C_SPIRIT_REMOVE()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_SPIRIT_REMOVE.gs_PBMsgInfo == null)
			{
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.strPkgName = "PackSpirit";
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.strMsgName = "M2C_SPIRIT_REMOVE";
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, "zhenfa_id", false, false, null, typeof(int), 12, false, false);
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PBBase.CPBFieldInfo fieldInfo2 = new PBBase.CPBFieldInfo(2, "effect_type", false, false, null, typeof(string), 20, false, false);
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfo(fieldInfo2);
				// The nested field is the only one that passes Zhenfa.GetPBMsgInfo() where the
				// scalar fields pass null. So the first call to this method also calls Zhenfa's.
				PBBase.CPBFieldInfo fieldInfo3 = new PBBase.CPBFieldInfo(3, "update_zhenfa", false, false, Zhenfa.GetPBMsgInfo(), typeof(Zhenfa), 21, false, false);
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfo(fieldInfo3);
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.AddFldInfoFinished();
				M2C_SPIRIT_REMOVE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SPIRIT_REMOVE);
			}
			return M2C_SPIRIT_REMOVE.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _zhenfa_id;

		private string _effect_type;

		private Zhenfa _update_zhenfa;
	}
}
