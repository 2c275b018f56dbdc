/*
 * Defines a request and a response message for a gift operation. Each carries a gift ID, a batch
 * ID and an operation type byte, and the request adds an optional progress index. Values sit in
 * nullable backing fields behind plain properties. On the first call to GetPBMsgInfo, each class
 * builds one static CPBMessageInfo that lists its fields with their numbers, name keys and wire
 * types. Both classes look up their message, package and field names through
 * sIUofD4GjFdvBpIyHZ.AiVF0Wc6T, using the same package key and the same keys for their three
 * shared fields.
 */
using PBBase;
using System;

namespace PackGift
{
	/// <summary>
	/// C2B_GIFT_OP
	/// </summary>
	public partial class C2B_GIFT_OP : PBBase.IPBData
	{
		#region Property Of Protocol

		/// <summary>
		/// Stays null until set, so reading gift_id before then throws InvalidOperationException
		/// from Nullable.Value; the same holds for sort_id and op_type.
		/// </summary>
		private int? _gift_id;
		/// <summary>
		/// 礼包ID
		/// </summary>
		public int gift_id
		{
			get
			{
				return this._gift_id.Value;
			}
			set
			{
				this._gift_id = value;
			}
		}
		private int? _sort_id;
		/// <summary>
		/// 批次ID
		/// </summary>
		public int sort_id
		{
			get
			{
				return this._sort_id.Value;
			}
			set
			{
				this._sort_id = value;
			}
		}
		private byte? _op_type;
		/// <summary>
		/// GIFT_OP_TYPE
		/// </summary>
		public byte op_type
		{
			get
			{
				return this._op_type.Value;
			}
			set
			{
				this._op_type = value;
			}
		}
		/// <summary>
		/// Unlike the other fields, process_index exposes its nullable type, so an unset value
		/// reads as null instead of throwing.
		/// </summary>
		private int? _process_index;
		/// <summary>
		/// 进度下标
		/// </summary>
		public int? process_index
		{
			get
			{
				return this._process_index;
			}
			set
			{
				this._process_index = value;
			}
		}

		#endregion

		#region private static Attribute PBOptimize
		private static CPBMessageInfo gs_PBMsgInfo = null;
		#endregion

		/// <summary>
		/// Keep this order: OnInited runs only after OnInit and DoConstructCollection have
		/// returned.
		/// </summary>
		public C2B_GIFT_OP()
		{
			OnInit();
			DoConstructCollection();
			OnInited();
		}

		/// <summary>
		/// Builds the metadata on the first call and caches it in gs_PBMsgInfo, so later calls
		/// return the same instance. Fields are added in declaration order, and AddFldInfoFinished
		/// is called once after the last one.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99300);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99142);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GIFT_OP);
				CPBFieldInfo pbFieldInfo = null;
				pbFieldInfo = new CPBFieldInfo((int)C2B_GIFT_OP.enumFld.gift_id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65634), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)C2B_GIFT_OP.enumFld.sort_id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// op_type is registered as PBDT_UINT8, matching its byte type, so it holds values
				// from 0 to 255.
				pbFieldInfo = new CPBFieldInfo((int)C2B_GIFT_OP.enumFld.op_type, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34544), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// The fourth argument is true here and false for the three fields whose getters
				// cannot return null.
				pbFieldInfo = new CPBFieldInfo((int)C2B_GIFT_OP.enumFld.process_index, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99326), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// B2C_GIFT_OP
	/// </summary>
	public partial class B2C_GIFT_OP : PBBase.IPBData
	{
		#region Property Of Protocol

		private int? _gift_id;
		/// <summary>
		/// 礼包ID
		/// </summary>
		public int gift_id
		{
			get
			{
				return this._gift_id.Value;
			}
			set
			{
				this._gift_id = value;
			}
		}
		private int? _sort_id;
		/// <summary>
		/// 批次ID
		/// </summary>
		public int sort_id
		{
			get
			{
				return this._sort_id.Value;
			}
			set
			{
				this._sort_id = value;
			}
		}
		private byte? _op_type;
		/// <summary>
		/// GIFT_OP_TYPE
		/// </summary>
		public byte op_type
		{
			get
			{
				return this._op_type.Value;
			}
			set
			{
				this._op_type = value;
			}
		}

		#endregion

		#region private static Attribute PBOptimize
		private static CPBMessageInfo gs_PBMsgInfo = null;
		#endregion

		public B2C_GIFT_OP()
		{
			OnInit();
			DoConstructCollection();
			OnInited();
		}

		/// <summary>
		/// Follows the same lazy pattern as the request, but with its own message name key and only
		/// three fields; no process_index entry is registered.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99356);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99142);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GIFT_OP);
				CPBFieldInfo pbFieldInfo = null;
				pbFieldInfo = new CPBFieldInfo((int)B2C_GIFT_OP.enumFld.gift_id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65634), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)B2C_GIFT_OP.enumFld.sort_id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)B2C_GIFT_OP.enumFld.op_type, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34544), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
