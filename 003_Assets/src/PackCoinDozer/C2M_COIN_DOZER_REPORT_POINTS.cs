namespace PackCoinDozer
{
	using PBBase;

	/// <summary>
	/// 推币机: 上报落下的铜钱记录
	/// </summary>
	public class C2M_COIN_DOZER_REPORT_POINTS : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private string _points;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "C2M_COIN_DOZER_REPORT_POINTS";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_COIN_DOZER_REPORT_POINTS);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "points", false, false, null, typeof(string), (int)PBMSG_DATATYPE.PBDT_STRING));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public string points
		{
			get { return _points; }
			set { _points = value; }
		}
	}
}
