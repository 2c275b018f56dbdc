/*
 * Carries a list of active shop ids for package PackShop and describes it for the PBBase message
 * layer. GetPBMsgInfo builds the descriptor once, with a single field numbered 1, and returns the
 * cached object on every later call.
 */
using PBBase;
using System.Collections.Generic;
namespace PackShop
{
	// tags: CS2TS_FILE PackShop.B2C_SHOP_GET_ACTIVE_SHOP_INFO
	public class B2C_SHOP_GET_ACTIVE_SHOP_INFO : PBBase.IPBData
	{
		#region Property Definition //inserted by PBLIB
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The list starts empty, so a new instance never reads as null unless the setter is given
		/// null.
		/// </summary>
		private System.Collections.Generic.List<int> _active_shop_ids = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> active_shop_ids {
			get { return this._active_shop_ids; }
			set { this._active_shop_ids = value; }
		}
		#endregion Protocol Property Definition
		public B2C_SHOP_GET_ACTIVE_SHOP_INFO()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo == null) {
				B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.strPkgName = "PackShop";
				B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.strMsgName = "B2C_SHOP_GET_ACTIVE_SHOP_INFO";
				B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHOP_GET_ACTIVE_SHOP_INFO);
				PBBase.CPBFieldInfo field = null;
				// Both boolean flags after the name are true only for this list field. The CLR
				// type is List<int>, while the data type names the int32 element.
				field = new PBBase.CPBFieldInfo(1, "active_shop_ids", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.AddFldInfo(field);
				B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_SHOP_GET_ACTIVE_SHOP_INFO.gs_PBMsgInfo;
		}
	}
}
