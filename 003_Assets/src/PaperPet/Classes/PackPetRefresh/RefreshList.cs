/*
 * Holds one record of three ints and a bool and describes its field layout through a
 * CPBMessageInfo that is built once and shared. Every property unwraps a nullable backing field
 * with Value. Reading any of them before it has been assigned throws.
 */
using PBBase;
using System;

namespace PackPetRefresh
{
	public class RefreshList : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _id;

		private int? _equip_id;

		private bool? _is_exchange;

		private int? _order_by;

		public int id
		{
			get
			{
				// Throws InvalidOperationException while _id is null; equip_id, is_exchange and
				// order_by behave the same way.
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		public int equip_id
		{
			get
			{
				return this._equip_id.Value;
			}
			set
			{
				this._equip_id = new int?(value);
			}
		}

		public bool is_exchange
		{
			get
			{
				return this._is_exchange.Value;
			}
			set
			{
				this._is_exchange = new bool?(value);
			}
		}

		public int order_by
		{
			get
			{
				return this._order_by.Value;
			}
			set
			{
				this._order_by = new int?(value);
			}
		}

		public RefreshList()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built only while the cache is null; later calls return the same
			// instance.
			if (RefreshList.gs_PBMsgInfo == null)
			{
				RefreshList.gs_PBMsgInfo = new CPBMessageInfo();
				RefreshList.gs_PBMsgInfo.strPkgName = ScriptEncode.Get("QCOqrQ==");
				RefreshList.gs_PBMsgInfo.strMsgName = ScriptEncode.Get("WXQmNiYFJ1SZlC+ppoakAQ==");
				RefreshList.gs_PBMsgInfo.tpCreateMsg = typeof(RefreshList);
				// Field numbers 1 to 4 follow backing-field order, and all four pass false as the
				// fourth argument, matching their non-nullable properties.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((byte)1, ScriptEncode.Get("C3A5QRwIPg=="), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				RefreshList.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)2, ScriptEncode.Get("XDqg6qIv"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				RefreshList.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)3, ScriptEncode.Get("XTq/4XIpJQ=="), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				RefreshList.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)4, ScriptEncode.Get("WTkvciIg"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				RefreshList.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Called after the four AddFldInfo calls, once every field is registered.
				RefreshList.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return RefreshList.gs_PBMsgInfo;
		}
	}
}
