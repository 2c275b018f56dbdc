/*
 * Defines four mystery-shop messages: an item record with an int and an optional int, a listing
 * with an end time, a list of item records and a bool, and one-int buy request and reply messages.
 * Each type caches its own descriptor, built on the first GetPBMsgInfo call. The listing's
 * descriptor embeds the item record's descriptor for its list field, so building the listing also
 * builds the record. All four use package name index 133938 and differ in message name index.
 */
using System.Collections.Generic;

namespace PackMysteryShop
{
	public class MysteryShopInfo : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until id is set; the id getter then throws InvalidOperationException on read.
		/// </summary>
		private int? _id;
		private int? _purchased_time;
		public MysteryShopInfo() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		public int id
		{
			get
			{
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		/// <summary>
		/// Unlike id, this passes the nullable straight through, so callers can test HasValue
		/// instead of catching the exception that .Value would throw.
		/// </summary>
		public int? purchased_time
		{
			get
			{
				return this._purchased_time;
			}
			set
			{
				this._purchased_time = value;
			}
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo == null)
			{
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133938);
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133972);
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo.tpCreateMsg = typeof(PackMysteryShop.MysteryShopInfo);
				PBBase.CPBFieldInfo fieldInfo;
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// This is the only field in this class whose fourth argument is true, and it goes
				// with the one property typed int?.
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65652), false, true, null, typeof(int), 12, false, false);
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackMysteryShop.MysteryShopInfo.gs_PBMsgInfo;
		}
	}

	public class B2C_MYSTERY_SHOP_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _end_time;
		/// <summary>
		/// Neither the constructor nor the getter creates this list, so it stays null until
		/// assigned.
		/// </summary>
		private List<MysteryShopInfo> _shop_info;
		private bool? _is_first;
		public B2C_MYSTERY_SHOP_INFO() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		public int end_time
		{
			get
			{
				return this._end_time.Value;
			}
			set
			{
				this._end_time = new int?(value);
			}
		}

		/// <summary>
		/// Returns the stored reference, not a copy, so adding to the returned list changes this
		/// message.
		/// </summary>
		public List<MysteryShopInfo> shop_info
		{
			get
			{
				return this._shop_info;
			}
			set
			{
				this._shop_info = value;
			}
		}

		public bool is_first
		{
			get
			{
				return this._is_first.Value;
			}
			set
			{
				this._is_first = new bool?(value);
			}
		}

		/// <summary>
		/// Building this descriptor also calls MysteryShopInfo.GetPBMsgInfo, so it may fill that
		/// class's cached descriptor as a side effect.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo == null)
			{
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133938);
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134006);
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PackMysteryShop.B2C_MYSTERY_SHOP_INFO);
				PBBase.CPBFieldInfo fieldInfo;
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, null, typeof(int), 12, false, false);
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Passes the nested record descriptor and the List type with true in both flag
				// slots and code 21, unlike the scalar fields, which pass null and false.
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134052), true, true, PackMysteryShop.MysteryShopInfo.GetPBMsgInfo(), typeof(List<MysteryShopInfo>), 21, false, false);
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// For a bool the type code is 17, and is_first's getter throws when the value was
				// never set.
				fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25512), false, false, null, typeof(bool), 17, false, false);
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackMysteryShop.B2C_MYSTERY_SHOP_INFO.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Carries a single int under field number 1, using the same name index 13122 as
	/// MysteryShopInfo.id.
	/// </summary>
	public class C2B_MYSTERY_SHOP_BUY : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _id;
		public C2B_MYSTERY_SHOP_BUY() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		public int id
		{
			get
			{
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		/// <summary>
		/// Follows the same build-once pattern with one field, and AddFldInfoFinished closes the
		/// list before the descriptor is returned.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo == null)
			{
				PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133938);
				PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134074);
				PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo.tpCreateMsg = typeof(PackMysteryShop.C2B_MYSTERY_SHOP_BUY);
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
				PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackMysteryShop.C2B_MYSTERY_SHOP_BUY.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Same one-field layout as C2B_MYSTERY_SHOP_BUY; only the message name index 134118 differs.
	/// </summary>
	public class B2C_MYSTERY_SHOP_BUY : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _id;
		public B2C_MYSTERY_SHOP_BUY() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		public int id
		{
			get
			{
				// Throws InvalidOperationException if id was never assigned.
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo == null)
			{
				PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133938);
				PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134118);
				PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo.tpCreateMsg = typeof(PackMysteryShop.B2C_MYSTERY_SHOP_BUY);
				// Field number 1 and name index 13122 match the request message, so both carry the
				// id in the same slot.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
				PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackMysteryShop.B2C_MYSTERY_SHOP_BUY.gs_PBMsgInfo;
		}
	}
}
