/*
 * Carries a shop purchase request for package PackShop made of five uint values: shop_type, id,
 * equip_id, equip_num and equip_price. Each sits in a nullable backing field, and every property
 * getter calls Value, so a value must be set before it is read. On its first call, GetPBMsgInfo
 * builds one static descriptor that maps numbers 1 to 5 to these names with PBDT_UINT32, and later
 * calls reuse it.
 */
using PBBase;
namespace PackShop
{
	// tags: CS2TS_FILE PackShop.C2B_SHOP_BUY
	public class C2B_SHOP_BUY : PBBase.IPBData
	{
		#region Property Definition //inserted by PBLIB
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<uint> _shop_type;
		public uint shop_type {
			// An unset value makes this getter throw InvalidOperationException rather than return
			// 0; the same holds for the other four properties.
			get { return this._shop_type.Value; }
			set { this._shop_type = new System.Nullable<uint>(value);; }
		}
		
		private System.Nullable<uint> _id;
		public uint id {
			get { return this._id.Value; }
			set { this._id = new System.Nullable<uint>(value);; }
		}
		
		private System.Nullable<uint> _equip_id;
		public uint equip_id {
			get { return this._equip_id.Value; }
			set { this._equip_id = new System.Nullable<uint>(value);; }
		}
		
		private System.Nullable<uint> _equip_num;
		public uint equip_num {
			get { return this._equip_num.Value; }
			set { this._equip_num = new System.Nullable<uint>(value);; }
		}
		
		private System.Nullable<uint> _equip_price;
		public uint equip_price {
			get { return this._equip_price.Value; }
			set { this._equip_price = new System.Nullable<uint>(value);; }
		}
		#endregion Protocol Property Definition
		public C2B_SHOP_BUY()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_SHOP_BUY.gs_PBMsgInfo == null) {
				C2B_SHOP_BUY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_SHOP_BUY.gs_PBMsgInfo.strPkgName = "PackShop";
				C2B_SHOP_BUY.gs_PBMsgInfo.strMsgName = "C2B_SHOP_BUY";
				C2B_SHOP_BUY.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHOP_BUY);
				PBBase.CPBFieldInfo field = null;
				// All five fields use the same flags and differ only in number, name and position.
				// They are registered in number order, 1 through 5.
				field = new PBBase.CPBFieldInfo(1, "shop_type", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				C2B_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(2, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				C2B_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(3, "equip_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				C2B_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(4, "equip_num", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				C2B_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(5, "equip_price", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				C2B_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(field);
				// Finishing is called once, after the last field and only inside the null check,
				// so later calls do not register the fields again.
				C2B_SHOP_BUY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_SHOP_BUY.gs_PBMsgInfo;
		}
	}
}
