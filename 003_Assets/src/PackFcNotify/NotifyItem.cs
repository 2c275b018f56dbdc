/*
 * Describes an entry with an int info_id and a list of strings, info_params, registered as fields
 * 1 and 2. Its descriptor is built once and cached, and B2C_FC_NOTIFY reuses it for its items
 * list.
 */
using PBBase;
using System.Collections.Generic;
namespace PackFcNotify
{
	public class NotifyItem : IPBData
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
			gs_PBMsgInfo.tpCreateMsg = typeof(NotifyItem);
			gs_PBMsgInfo.strMsgName = "NotifyItem";
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "info_id", false, false, null, typeof(int), 12, false, false));
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "info_params", true, true, null, typeof(List<string>), 20, false, false));
			// This call comes last, after both field registrations.
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END

		private int? _info_id;
		private List<string> _info_params;

		public int info_id
		{
			// Throws InvalidOperationException if info_id is read before it is set.
			get { return _info_id.Value; }
			set { _info_id = value; }
		}

		public List<string> info_params
		{
			get { return _info_params; }
			set { _info_params = value; }
		}
	}

}
