/*
 * Defines an empty PackStar request whose cached message info carries only the package name, the
 * message name and this type.
 */
using PBBase;

namespace PackStar
{
	public class C2M_STAR_GET_INFO : PBBase.IPBData
	{
		public C2M_STAR_GET_INFO()
		{
		}

		/// <summary>
		/// With no fields, AddFldInfoFinished runs on an empty field list before tpCreateMsg is
		/// set.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_STAR_GET_INFO.gs_PBMsgInfo == null)
			{
				C2M_STAR_GET_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_STAR_GET_INFO.gs_PBMsgInfo.strPkgName = "PackStar";
				C2M_STAR_GET_INFO.gs_PBMsgInfo.strMsgName = "C2M_STAR_GET_INFO";
				C2M_STAR_GET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
				C2M_STAR_GET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_STAR_GET_INFO);
			}
			return C2M_STAR_GET_INFO.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}
}
