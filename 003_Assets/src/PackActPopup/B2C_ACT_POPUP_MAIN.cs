using System.Collections.Generic;
using PBBase;

namespace PackActPopup
{
	/// <summary>
	/// 活动弹出预告: 活动列表和预告的起止时间
	/// </summary>
	public class B2C_ACT_POPUP_MAIN : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public List<ActPopupInfo> acts { get; set; }
		public int begin_time { get; set; }
		public int end_time { get; set; }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackActPopup";
				gs_PBMsgInfo.strMsgName = "B2C_ACT_POPUP_MAIN";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACT_POPUP_MAIN);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "acts", true, true, ActPopupInfo.GetPBMsgInfo(), typeof(List<ActPopupInfo>), 21, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "begin_time", false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "end_time", false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
