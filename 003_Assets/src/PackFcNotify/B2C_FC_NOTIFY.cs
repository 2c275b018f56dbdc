/*
 * Describes a message that holds a list of NotifyItem entries. GetPBMsgInfo builds this descriptor
 * once and caches it, and registering its single field also builds and caches NotifyItem's
 * descriptor.
 */
using PBBase;
using System.Collections.Generic;
namespace PackFcNotify
{
	public class B2C_FC_NOTIFY : IPBData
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
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FC_NOTIFY);
			gs_PBMsgInfo.strMsgName = "B2C_FC_NOTIFY";
			// Field 1 points to NotifyItem's descriptor, so each nested entry is described by that
			// descriptor.
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "items", true, true, NotifyItem.GetPBMsgInfo(), typeof(List<NotifyItem>), 21, false, false));
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END

		private List<NotifyItem> _items;

		public List<NotifyItem> items
		{
			get { return _items; }
			set { _items = value; }
		}
	}

}
