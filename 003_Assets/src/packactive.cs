/*
 * Declares message data classes for a PBBase serialization layer, each pairing plain properties
 * with a static schema that describes its wire fields. Each class builds its CPBMessageInfo lazily
 * on the first GetPBMsgInfo call. The schema records a package name, a message name and the type
 * to instantiate, adds one CPBFieldInfo per field, and is then sealed with AddFldInfoFinished.
 * Schemas nest: M2C_ACTIVE_BLESS_BLESS embeds M2C_ACTIVE_BLESS_GET, whose list field points at the
 * bless schema, so building the outer schema builds the inner ones too. Scalar values live in
 * Nullable backing fields, which stay null until assigned.
 */
using System.Collections.Generic;
namespace PackActive
{
	/// <summary>
	/// Carries one entry of the list in M2C_ACTIVE_BLESS_GET, and its schema is pulled in by that
	/// message's field 1. Of its four int values, id and expire are exposed as plain int, while
	/// free and gold are exposed as int?.
	/// </summary>
	public class bless : PBBase.IPBData
	{
		/// <summary>
		/// Cached schema shared by all instances. It is null until the first GetPBMsgInfo call
		/// fills it, and after that every call returns the same object.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _id;
		private System.Nullable<int> _free;
		private System.Nullable<int> _gold;
		private System.Nullable<int> _expire;
		/// <summary>
		/// MethodImplOptions.NoInlining is applied to every constructor, schema method and accessor
		/// in this file, and stops the JIT from inlining these calls into their callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bless()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fi;
			// The schema is built once, and later calls skip this block. Field infos are added in
			// ascending field number (1 to 4), and AddFldInfoFinished comes only after the last
			// one.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17042);
				// The type recorded for creating instances. Every class here sets it to itself,
				// and each has a public parameterless constructor.
				gs_PBMsgInfo.tpCreateMsg = typeof(bless);
				// Field 1 passes the same name argument as field 2 of C2M_ACTIVE_BLESS_BLESS, and
				// both back a property named id. The fourth argument is false here and for field
				// 4, whose properties return int. It is true for fields 2 and 3, whose properties
				// return int?.
				fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				fi = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17056), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				fi = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16750), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				fi = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17068), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				// Seals the field list. Every GetPBMsgInfo in this file calls it as its last step,
				// including the ones that add no fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reading .Value on an unset Nullable throws InvalidOperationException, so id must
				// be assigned or decoded before it is read. The expire getter behaves the same
				// way.
				return _id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_id = new System.Nullable<int>(value);
			}
		}
		/// <summary>
		/// Unlike id and expire, free and gold pass the Nullable straight through, so a caller gets
		/// null instead of an exception when the value was never set.
		/// </summary>
		public System.Nullable<int> free
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _free;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_free = value;
			}
		}
		public System.Nullable<int> gold
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _gold;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_gold = value;
			}
		}
		public int expire
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _expire.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_expire = new System.Nullable<int>(value);
			}
		}
	}
	/// <summary>
	/// Request with no fields. Its schema holds only the names and the type, so an instance carries
	/// nothing beyond which message it is.
	/// </summary>
	public class C2M_ACTIVE_BLESS_GET : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_ACTIVE_BLESS_GET()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17084);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACTIVE_BLESS_GET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	///	<summary>
	///	活动
	///	</summary>
	public class M2C_ACTIVE_BLESS_GET : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until assigned, because the constructor creates no list. Code reading blesses must
		/// therefore handle null.
		/// </summary>
		private System.Collections.Generic.List<bless> _blesses;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_ACTIVE_BLESS_GET()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fi;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17128);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ACTIVE_BLESS_GET);
				// The only field is a list of bless: the third and fourth arguments are both true,
				// the nested schema comes from bless.GetPBMsgInfo(), and the declared type is
				// List<bless> with PBDT_MESSAGE. The first call here therefore also builds the
				// bless schema if it is not cached yet.
				fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17172), true, true, bless.GetPBMsgInfo(), typeof(System.Collections.Generic.List<bless>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		///	<summary>
		///	活动数据
		///	</summary>
		public System.Collections.Generic.List<bless> blesses
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _blesses;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_blesses = value;
			}
		}
	}
	public class C2M_ACTIVE_BLESS_BLESS : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Both values are exposed as non-nullable properties, so reading is_free or id before
		/// assigning them throws.
		/// </summary>
		private System.Nullable<bool> _is_free;
		private System.Nullable<int> _id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_ACTIVE_BLESS_BLESS()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fi;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17190);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACTIVE_BLESS_BLESS);
				// is_free passes the same name argument as field 1 of M2C_ACTIVE_BLESS_BLESS, and
				// both have the bool type and false flags.
				fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17238), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				fi = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public bool is_free
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _is_free.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_is_free = new System.Nullable<bool>(value);
			}
		}
		public int id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_id = new System.Nullable<int>(value);
			}
		}
	}
	///	<summary>
	///	祝福
	///	</summary>
	public class M2C_ACTIVE_BLESS_BLESS : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<bool> _is_free;
		/// <summary>
		/// Holds a whole M2C_ACTIVE_BLESS_GET as a nested message, and is null until assigned.
		/// </summary>
		private M2C_ACTIVE_BLESS_GET _data;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_ACTIVE_BLESS_BLESS()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fi;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17256);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ACTIVE_BLESS_BLESS);
				fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17238), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				// Embeds M2C_ACTIVE_BLESS_GET as a message field, which sets off a chain:
				// M2C_ACTIVE_BLESS_GET.GetPBMsgInfo() runs, and it in turn calls
				// bless.GetPBMsgInfo(). On a cold start the bless and M2C_ACTIVE_BLESS_GET schemas
				// are both finished before this schema adds field 2 and seals itself.
				fi = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17304), false, false, M2C_ACTIVE_BLESS_GET.GetPBMsgInfo(), typeof(M2C_ACTIVE_BLESS_GET), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public bool is_free
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws if is_free was never set, whereas the data getter below simply returns
				// null when unset.
				return _is_free.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_is_free = new System.Nullable<bool>(value);
			}
		}
		///	<summary>
		///	更新数据
		///	</summary>
		public M2C_ACTIVE_BLESS_GET data
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _data;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_data = value;
			}
		}
	}
}
namespace PackActive
{
	/// <summary>
	/// Like C2M_ACTIVE_BLESS_GET, this is a message with no fields, whose schema records only the
	/// names and the type.
	/// </summary>
	public class C2M_ACTIVE_EXTRA_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_ACTIVE_EXTRA_INFO()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17316);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACTIVE_EXTRA_INFO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class B2C_ACTIVE_EXTRA_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// A single flag that is null until set. The getter below reads .Value, so it throws while
		/// the flag is still null.
		/// </summary>
		private System.Nullable<bool> _is_fuzhan_finish;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_ACTIVE_EXTRA_INFO()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fi;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16018);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17362);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACTIVE_EXTRA_INFO);
				// Field 1 is a bool with the third and fourth arguments false, the same pattern as
				// the is_free fields above.
				fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17408), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fi);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		///	<summary>
		///	福战结束
		///	</summary>
		public bool is_fuzhan_finish
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _is_fuzhan_finish.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_is_fuzhan_finish = new System.Nullable<bool>(value);
			}
		}
	}
}
