/*
 * Defines a PackStar request with no fields, identified only by the package and message name in
 * the info that GetPBMsgInfo caches.
 */
using PBBase;

namespace PackStar
{
	public class C2M_STAR_UPGRADE : PBBase.IPBData
	{
		public C2M_STAR_UPGRADE()
		{
		}

		/// <summary>
		/// Because of the null check, the info object is built once, and later calls return the
		/// cached gs_PBMsgInfo unchanged.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_STAR_UPGRADE.gs_PBMsgInfo == null)
			{
				C2M_STAR_UPGRADE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_STAR_UPGRADE.gs_PBMsgInfo.strPkgName = "PackStar";
				C2M_STAR_UPGRADE.gs_PBMsgInfo.strMsgName = "C2M_STAR_UPGRADE";
				C2M_STAR_UPGRADE.gs_PBMsgInfo.AddFldInfoFinished();
				C2M_STAR_UPGRADE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_STAR_UPGRADE);
			}
			return C2M_STAR_UPGRADE.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}
}
