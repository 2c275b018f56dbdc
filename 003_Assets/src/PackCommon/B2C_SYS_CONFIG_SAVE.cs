using PBBase;

namespace PackCommon
{
	/// <summary>
	/// 系统设置已保存
	/// </summary>
	public class B2C_SYS_CONFIG_SAVE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCommon";
				gs_PBMsgInfo.strMsgName = "B2C_SYS_CONFIG_SAVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SYS_CONFIG_SAVE);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
