/*
 * Describes and holds a server-to-client update for a single item entry, with four fields
 * registered through the same lazily cached GetPBMsgInfo pattern.
 */
namespace PackChItemBar
{
	public class M2C_CHITEM_BAR_ITEM_UPDATE : PBBase.IPBData
	{
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo minfo=gs_PBMsgInfo;
			if( minfo != null)
			{
				return minfo;
			}

			minfo = new PBBase.CPBMessageInfo();
			minfo.strPkgName=("PackChItemBar");
			minfo.strMsgName=("M2C_CHITEM_BAR_ITEM_UPDATE");
			minfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_ITEM_UPDATE);

			PBBase.CPBFieldInfo finfo	= null;

			// Fields 1 and 4 have the second flag false and match order_by and item_type, whose
			// getters read .Value. Fields 2 and 3 are the nullable ids.
			finfo = new PBBase.CPBFieldInfo((int)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, true, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), false, true, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			// Field 4 reuses the name key 44232, which the GET message uses for its field 8,
			// item_type, also typed byte.
			finfo = new PBBase.CPBFieldInfo((int)4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44232), false, false, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);
			minfo.AddFldInfoFinished();
			gs_PBMsgInfo=minfo;
			return minfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		byte? _order_by = (byte?)null;
		int? _equip_id = (int?)null;
		int? _ch_equip_id = (int?)null;
		byte? _item_type = (byte?)null;

		public byte order_by
		{
			// Throws InvalidOperationException if read before order_by is set, and the same holds
			// for item_type.
			get { return _order_by.Value; }
			set { _order_by=value; }
		}

		public int? equip_id
		{
			get { return _equip_id; }
			set { _equip_id=value; }
		}

		public int? ch_equip_id
		{
			get { return _ch_equip_id; }
			set { _ch_equip_id=value; }
		}

		public byte item_type
		{
			get { return _item_type.Value; }
			set { _item_type=value; }
		}

	}
}
