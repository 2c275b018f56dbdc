/*
 * Carries three lists: activity records, their items and menu entries. Its shared descriptor links
 * each list field to the element type's own descriptor. The first call to GetPBMsgInfo builds it,
 * calling each element type's GetPBMsgInfo so those descriptors exist before they are attached. It
 * then registers fields 1 to 3 in order and finishes, and later calls return the cached instance.
 */
using System.Collections.Generic;
using PBBase;
namespace PackOpeActivity
{
	public class B2C_OPE_ACTIVITY_PUBLISH_FINISH : IPBData
	{
		#region PBData
		private static CPBMessageInfo gs_PBMsgInfo;
		private List<OpeActivity> _ope_activitys;
		private List<OpeActivityItem> _ope_activity_items;
		private List<OpeActivityMenuSimple> _ope_menus;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackOpeActivity";
				gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_PUBLISH_FINISH";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_PUBLISH_FINISH);
				// Unlike the integer fields in the other messages, each list field passes its
				// element type's descriptor rather than null.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "ope_activitys", true, true, OpeActivity.GetPBMsgInfo(), typeof(List<OpeActivity>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "ope_activity_items", true, true, OpeActivityItem.GetPBMsgInfo(), typeof(List<OpeActivityItem>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, "ope_menus", true, true, OpeActivityMenuSimple.GetPBMsgInfo(), typeof(List<OpeActivityMenuSimple>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
		public B2C_OPE_ACTIVITY_PUBLISH_FINISH()
		{
		}
		/// <summary>
		/// The list properties store and return the caller's reference as is, and an unset list
		/// reads as null.
		/// </summary>
		public List<OpeActivity> ope_activitys
		{
			get
			{
				return this._ope_activitys;
			}
			set
			{
				this._ope_activitys = value;
			}
		}
		public List<OpeActivityItem> ope_activity_items
		{
			get
			{
				return this._ope_activity_items;
			}
			set
			{
				this._ope_activity_items = value;
			}
		}
		public List<OpeActivityMenuSimple> ope_menus
		{
			get
			{
				return this._ope_menus;
			}
			set
			{
				this._ope_menus = value;
			}
		}
	}
}
