/*
 * Holds a PackSpirit response whose only field is a list of ints named appears. Its schema is
 * built on the first GetPBMsgInfo call and cached in gs_PBMsgInfo.
 */
using System.Collections.Generic;
using PBBase;

namespace PackSpirit
{
	public class M2C_SPIRIT_GET_APPEAR_LIST : PBBase.IPBData
	{
		/// <summary>
		/// The getter and setter pass the list reference straight through. Nothing creates a
		/// default list, so this reads null until it is assigned.
		/// </summary>
		public List<int> appears
		{
			get
			{
				return this._appears;
			}
			set
			{
				this._appears = value;
			}
		}

		public M2C_SPIRIT_GET_APPEAR_LIST()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo == null)
			{
				M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.strPkgName = "PackSpirit";
				M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.strMsgName = "M2C_SPIRIT_GET_APPEAR_LIST";
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, "appears", true, true, null, typeof(List<int>), 12, false, false);
				M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.AddFldInfoFinished();
				M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SPIRIT_GET_APPEAR_LIST);
			}
			return M2C_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private List<int> _appears;
	}
}
