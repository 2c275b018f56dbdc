/*
 * Requests the saved system settings; it has no fields, so its cached description carries only the
 * names and the class type.
 */
using PBBase;

namespace PackCommon
{
	/// <summary>
	/// 请求系统设置
	/// </summary>
	public class C2B_SYS_CONFIG_GET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCommon";
				gs_PBMsgInfo.strMsgName = "C2B_SYS_CONFIG_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SYS_CONFIG_GET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
