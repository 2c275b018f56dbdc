/*
 * Defines a PackSpirit request with no fields, whose message description is built lazily and
 * cached in a static field.
 */
using PBBase;

namespace PackSpirit
{
	public class C2M_SPIRIT_GET_APPEAR_LIST : PBBase.IPBData
	{
		public C2M_SPIRIT_GET_APPEAR_LIST()
		{
		}

		/// <summary>
		/// The first call fills gs_PBMsgInfo with the package and message names, closes an empty
		/// field list and records this type. Every later call returns that same object.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo == null)
			{
				C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.strPkgName = "PackSpirit";
				C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.strMsgName = "C2M_SPIRIT_GET_APPEAR_LIST";
				C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.AddFldInfoFinished();
				C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SPIRIT_GET_APPEAR_LIST);
			}
			return C2M_SPIRIT_GET_APPEAR_LIST.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}
}
