/*
 * Defines four message classes in two pairs. Each class pairs a lazily built CPBMessageInfo
 * descriptor with int properties backed by nullable fields. GetPBMsgInfo fills a class's
 * descriptor once, caches it in that class's static field, and returns the same object on later
 * calls. Every descriptor entry gives one property a number, its name and the int type. Each M2C
 * class repeats the numbers and names of its C2M partner, and M2C_CARDS_CHEST_OPEN adds entries 5
 * to 8. A property's getter works only after its setter has run.
 */
using System.Runtime.CompilerServices;
using PBBase;
using UnityEngine;

namespace PackCardsChest
{
	/// <summary>
	/// Carries four int entries, numbered 1 to 4 in its descriptor. M2C_CARDS_CHEST_OPEN reuses the
	/// same four numbers and names.
	/// </summary>
	public class C2M_CARDS_CHEST_OPEN : IPBData
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The null check means the descriptor is built only once, and later calls go straight
			// to the return and share the cached instance.
			if(C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo == null)
			{
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.strMsgName = "C2M_CARDS_CHEST_OPEN";
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.strPkgName = "PackCardsChest";
				// Each entry's string matches a property name in this class, and its number is set
				// here explicitly. The order in which the properties are declared below therefore
				// does not follow the numbering: order_by is declared first but is entry 4.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(3, "op_type", false, false, null, typeof(int), 12, false, false);
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(4, "order_by", false, false, null, typeof(int), 12, false, false);
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// tpCreateMsg and AddFldInfoFinished follow the last AddFldInfo in every
				// descriptor here, so a new entry belongs above these two lines.
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CARDS_CHEST_OPEN);
				C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_CARDS_CHEST_OPEN.gs_PBMsgInfo;
		}

		/// <summary>
		/// Leaves all four backing fields null, so each getter throws until its setter has run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CARDS_CHEST_OPEN()
		{
		}
		public int order_by
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Value throws InvalidOperationException when order_by was never set. A set 0 is
				// returned as 0, a case a plain int field could not tell apart from unset.
				return this._order_by.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._order_by = new int?(value);
			}
		}
		public int op_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._op_type.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._op_type = new int?(value);
			}
		}
		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
			}
		}
		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ch_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ch_equip_id = new int?(value);
			}
		}
private static CPBMessageInfo gs_PBMsgInfo;
	/// <summary>
	/// Null means not assigned, and the setters are the only code here that makes these fields
	/// non-null.
	/// </summary>
	private int? _ch_equip_id;
	private int? _equip_id;
	private int? _op_type;
	private int? _order_by;
 }
	/// <summary>
	/// Uses the same entry numbers 1 to 4 and the same names as C2M_CARDS_CHEST_OPEN. It then adds
	/// left_free_cnt, pay_cnt, open_equip_id and open_equip_id_index as entries 5 to 8.
	/// </summary>
	public class M2C_CARDS_CHEST_OPEN : IPBData
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo == null)
			{
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.strMsgName = "M2C_CARDS_CHEST_OPEN";
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.strPkgName = "PackCardsChest";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(3, "op_type", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(4, "order_by", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Entries 5 to 8 follow the four shared entries, are all typed int like them, and
				// are added one at a time in ascending order.
				cpbfieldInfo = new CPBFieldInfo(5, "left_free_cnt", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(6, "pay_cnt", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(7, "open_equip_id", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(8, "open_equip_id_index", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CARDS_CHEST_OPEN);
				M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_CARDS_CHEST_OPEN.gs_PBMsgInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CARDS_CHEST_OPEN()
		{
		}
		public int order_by
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._order_by.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._order_by = new int?(value);
			}
		}
		public int op_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._op_type.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._op_type = new int?(value);
			}
		}
		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
			}
		}
		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ch_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ch_equip_id = new int?(value);
			}
		}
		public int left_free_cnt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like the other getters, this throws if left_free_cnt was never assigned, so
				// reading it assumes the value was set on this instance.
				return this._left_free_cnt.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._left_free_cnt = new int?(value);
			}
		}
		public int pay_cnt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._pay_cnt.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._pay_cnt = new int?(value);
			}
		}
		public int open_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._open_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._open_equip_id = new int?(value);
			}
		}
		public int open_equip_id_index
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._open_equip_id_index.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._open_equip_id_index = new int?(value);
			}
		}
/// <summary>
/// Separate from the C2M_CARDS_CHEST_OPEN cache because each class declares its own static field,
/// so building one descriptor does not build the other.
/// </summary>
private static CPBMessageInfo gs_PBMsgInfo;
	private int? _ch_equip_id;
	private int? _equip_id;
	private int? _left_free_cnt;
	private int? _open_equip_id;
	private int? _open_equip_id_index;
	private int? _op_type;
	private int? _order_by;
	private int? _pay_cnt;
 }
	/// <summary>
	/// Carries only entries 1 and 2, equip_id and ch_equip_id, the same first two numbers and names
	/// used by both open messages.
	/// </summary>
	public class C2M_CARDS_CHEST_CLOSE : IPBData
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Same lazy build as the other classes: the first call fills the descriptor, and every
			// later call returns the cached object.
			if(C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo == null)
			{
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo.strMsgName = "C2M_CARDS_CHEST_CLOSE";
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo.strPkgName = "PackCardsChest";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CARDS_CHEST_CLOSE);
				C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_CARDS_CHEST_CLOSE.gs_PBMsgInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CARDS_CHEST_CLOSE()
		{
		}
		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
			}
		}
		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ch_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ch_equip_id = new int?(value);
			}
		}
private static CPBMessageInfo gs_PBMsgInfo;
	private int? _ch_equip_id;
	private int? _equip_id;
 }
	/// <summary>
	/// Mirrors C2M_CARDS_CHEST_CLOSE entry for entry. In its descriptor, only the message name and
	/// tpCreateMsg differ.
	/// </summary>
	public class M2C_CARDS_CHEST_CLOSE : IPBData
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo == null)
			{
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo.strMsgName = "M2C_CARDS_CHEST_CLOSE";
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo.strPkgName = "PackCardsChest";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// tpCreateMsg names this class itself, so each descriptor points at its own type
				// and not at its partner's.
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CARDS_CHEST_CLOSE);
				M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_CARDS_CHEST_CLOSE.gs_PBMsgInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CARDS_CHEST_CLOSE()
		{
		}
		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
			}
		}
		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws if ch_equip_id was never assigned on this instance. Any assigned value,
				// including 0 or a negative number, is returned unchanged.
				return this._ch_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ch_equip_id = new int?(value);
			}
		}
/// <summary>
/// Built only on this class's first GetPBMsgInfo call, and null until then.
/// </summary>
private static CPBMessageInfo gs_PBMsgInfo;
	private int? _ch_equip_id;
	private int? _equip_id;
 }
}
