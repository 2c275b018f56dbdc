/*
 * Describes a message with one int field, time_stamp, registered as field 1. The descriptor is
 * built on the first GetPBMsgInfo call and reused after that.
 */
using PBBase;
namespace PackFcNotify
{
	public class B2C_FC_NOTIFY_NEED_UPDATE : IPBData
	{
		//COMPACT_FOR_UNITY BEGIN
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}


			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackFcNotify";
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FC_NOTIFY_NEED_UPDATE);
			gs_PBMsgInfo.strMsgName = "B2C_FC_NOTIFY_NEED_UPDATE";
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "time_stamp", false, false, null, typeof(int), 12, false, false));
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END

		private int? _time_stamp;

		public int time_stamp
		{
			// Reading this before any assignment throws InvalidOperationException, because the
			// nullable backing field is still empty.
			get { return _time_stamp.Value; }
			set { _time_stamp = value; }
		}
	}
}
