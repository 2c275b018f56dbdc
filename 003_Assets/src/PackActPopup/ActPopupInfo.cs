using PBBase;

namespace PackActPopup
{
	/// <summary>
	/// 弹出预告的一个活动 (字段同 entity.ActPopupInfo)
	/// </summary>
	public class ActPopupInfo : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public int activity_id { get; set; }		// 运营活动 id
		public int order_by { get; set; }			// 活动排序
		public int activity_model_id { get; set; }	// 活动模板 id (ActiveModelBase)

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackActPopup";
				gs_PBMsgInfo.strMsgName = "ActPopupInfo";
				gs_PBMsgInfo.tpCreateMsg = typeof(ActPopupInfo);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "activity_id", false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "activity_model_id", false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
