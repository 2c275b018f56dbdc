using PBBase;

namespace PackCommon
{
	/// <summary>
	/// 返回系统设置
	/// </summary>
	public class B2C_SYS_CONFIG_GET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public sys_config sys_setup { get; set; }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCommon";
				gs_PBMsgInfo.strMsgName = "B2C_SYS_CONFIG_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SYS_CONFIG_GET);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "sys_setup", false, false, sys_config.GetPBMsgInfo(), typeof(sys_config), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
