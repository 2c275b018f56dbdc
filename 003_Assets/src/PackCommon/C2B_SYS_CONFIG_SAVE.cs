using PBBase;

namespace PackCommon
{
	/// <summary>
	/// 保存系统设置
	/// </summary>
	public class C2B_SYS_CONFIG_SAVE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public sys_config sys_setup { get; set; }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCommon";
				gs_PBMsgInfo.strMsgName = "C2B_SYS_CONFIG_SAVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SYS_CONFIG_SAVE);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "sys_setup", false, false, sys_config.GetPBMsgInfo(), typeof(sys_config), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
