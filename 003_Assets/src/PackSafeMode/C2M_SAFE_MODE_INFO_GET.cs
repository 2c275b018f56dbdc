/*
 * Describes a message that carries no fields, building its shared description on first request
 * with its package name, message name and the type to create.
 */
using PBBase;

namespace PackSafeMode
{
	public class C2M_SAFE_MODE_INFO_GET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public C2M_SAFE_MODE_INFO_GET()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackSafeMode";
				gs_PBMsgInfo.strMsgName = "C2M_SAFE_MODE_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SAFE_MODE_INFO_GET);
				// No field info is added before this call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
