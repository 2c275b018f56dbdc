/*
 * Describes a PackShop request that carries no fields at all. On its first call, GetPBMsgInfo
 * builds its descriptor with only the package name, message name and class type, and returns the
 * cached copy after that.
 */
using PBBase;
namespace PackShop
{
	// tags: CS2TS_FILE PackShop.C2B_SHOP_GET_ACTIVE_SHOP_INFO
	public class C2B_SHOP_GET_ACTIVE_SHOP_INFO : PBBase.IPBData
	{
		#region Property Definition //inserted by PBLIB
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		#endregion Protocol Property Definition
		public C2B_SHOP_GET_ACTIVE_SHOP_INFO()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo == null) {
				C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.strPkgName = "PackShop";
				C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.strMsgName = "C2B_SHOP_GET_ACTIVE_SHOP_INFO";
				C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHOP_GET_ACTIVE_SHOP_INFO);
				// With no fields to add, AddFldInfoFinished follows straight after the names and
				// type are set.
				C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo;
		}
	}
}
