/*
 * Declares five IPBData message classes, each with a static GetPBMsgInfo that builds a
 * CPBMessageInfo once and then reuses it. The descriptor records the package name, the message
 * name, the concrete type to create, and each field's number, name and CLR type. Scalar values sit
 * in nullable backing fields, so an instance remembers which of them were assigned, and reading
 * one that was never set throws. The two M2C classes also carry a list of believe_shenqi, and
 * their descriptors pull the nested descriptor from believe_shenqi.GetPBMsgInfo while they are
 * built.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackShenqi
{
	/// <summary>
	/// Request type with three int fields, numbered 1 to 3. It shares field numbers 1 and 2 with
	/// every other message in this package that has fields.
	/// </summary>
	public class C2M_SHENQI_XILIAN : IPBData
	{
		/// <summary>
		/// Cached descriptor. It stays null until the first GetPBMsgInfo call, and every later call
		/// returns this same instance.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the descriptor. Any later call skips this block, so
			// editing the field list here affects every message of this type from then on.
			if (gs_PBMsgInfo == null)
			{
				CPBFieldInfo tmpFldObj = null;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenqi";
				gs_PBMsgInfo.strMsgName = "C2M_SHENQI_XILIAN";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENQI_XILIAN);
				// Field numbers go up in declaration order, here 1, 2 and 3. A new field should
				// take an unused number and be added before AddFldInfoFinished.
				tmpFldObj = new CPBFieldInfo(1, "believe_sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				tmpFldObj = new CPBFieldInfo(2, "ns_pos", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				tmpFldObj = new CPBFieldInfo(3, "num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				// Called last, after every AddFldInfo, in each descriptor in this file.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// A null value means never assigned. A freshly constructed message therefore has no value
		/// here, rather than 0.
		/// </summary>
		private int? _believe_sort_id;
		public int believe_sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Nullable<int>.Value throws InvalidOperationException when unset. For example,
				// new C2M_SHENQI_XILIAN().num throws, but after num = 5 it returns 5.
				return this._believe_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning any int, including 0, sets HasValue. Once a value is assigned, it
				// cannot be made null again through this property.
				this._believe_sort_id = value;
			}
		}
		private int? _ns_pos;
		public int ns_pos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ns_pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ns_pos = value;
			}
		}
		private int? _num;
		public int num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._num = value;
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SHENQI_XILIAN()
        {
        }
	}

	/// <summary>
	/// Has the same first three fields as C2M_SHENQI_XILIAN, plus a repeated believe_shenqi list as
	/// field 4.
	/// </summary>
	public class M2C_SHENQI_XILIAN : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				CPBFieldInfo tmpFldObj = null;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenqi";
				gs_PBMsgInfo.strMsgName = "M2C_SHENQI_XILIAN";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENQI_XILIAN);
				tmpFldObj = new CPBFieldInfo(1, "believe_sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				tmpFldObj = new CPBFieldInfo(2, "ns_pos", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				tmpFldObj = new CPBFieldInfo(3, "num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				// Unlike the int fields, this entry has two true flags and a nested descriptor.
				// Building this descriptor therefore also builds the believe_shenqi one, if it
				// does not exist yet.
				tmpFldObj = new CPBFieldInfo(4, "shenqi", true, true, believe_shenqi.GetPBMsgInfo(), typeof(List<believe_shenqi>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private int? _believe_sort_id;
		public int believe_sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._believe_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._believe_sort_id = value;
			}
		}
		private int? _ns_pos;
		public int ns_pos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ns_pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ns_pos = value;
			}
		}
		private int? _num;
		public int num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._num = value;
			}
		}
		/// <summary>
		/// Starts as an empty list rather than null, so callers can Add to it directly on a new
		/// instance.
		/// </summary>
		private List<believe_shenqi> _shenqi = new List<believe_shenqi>();
		public List<believe_shenqi> shenqi
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored list itself, so changes made by a caller show up in this
				// message.
				return this._shenqi;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._shenqi = value;
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SHENQI_XILIAN()
        {
        }
	}

	/// <summary>
	/// Carries the same fields 1 and 2 as the other messages, plus a bool as field 3.
	/// </summary>
	public class C2M_SHENQI_XILIAN_CONFIRM : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				CPBFieldInfo tmpFldObj = null;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenqi";
				gs_PBMsgInfo.strMsgName = "C2M_SHENQI_XILIAN_CONFIRM";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENQI_XILIAN_CONFIRM);
				tmpFldObj = new CPBFieldInfo(1, "believe_sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				tmpFldObj = new CPBFieldInfo(2, "ns_pos", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				// A bool field with a different numeric code than the int fields. Its getter below
				// throws in the same way when the field is unset.
				tmpFldObj = new CPBFieldInfo(3, "is_replace", false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private int? _believe_sort_id;
		public int believe_sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._believe_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._believe_sort_id = value;
			}
		}
		private int? _ns_pos;
		public int ns_pos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ns_pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ns_pos = value;
			}
		}
		/// <summary>
		/// Like the int fields, null means not yet assigned, which is different from false.
		/// </summary>
		private bool? _is_replace;
		public bool is_replace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._is_replace.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_replace = value;
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SHENQI_XILIAN_CONFIRM()
        {
        }
	}

	/// <summary>
	/// Has fields 1 and 2 as before, but the believe_shenqi list is field 3 here, not 4 as in
	/// M2C_SHENQI_XILIAN.
	/// </summary>
	public class M2C_SHENQI_XILIAN_CONFIRM : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				CPBFieldInfo tmpFldObj = null;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenqi";
				gs_PBMsgInfo.strMsgName = "M2C_SHENQI_XILIAN_CONFIRM";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENQI_XILIAN_CONFIRM);
				tmpFldObj = new CPBFieldInfo(1, "believe_sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				tmpFldObj = new CPBFieldInfo(2, "ns_pos", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				// Uses the same nested descriptor, flags and list type as field 4 of
				// M2C_SHENQI_XILIAN, only under a different field number.
				tmpFldObj = new CPBFieldInfo(3, "shenqi", true, true, believe_shenqi.GetPBMsgInfo(), typeof(List<believe_shenqi>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldObj);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private int? _believe_sort_id;
		public int believe_sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._believe_sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._believe_sort_id = value;
			}
		}
		private int? _ns_pos;
		public int ns_pos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ns_pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ns_pos = value;
			}
		}
		/// <summary>
		/// Initialized empty for the same reason as in M2C_SHENQI_XILIAN. The setter can swap in a
		/// different list instance.
		/// </summary>
		private List<believe_shenqi> _shenqi = new List<believe_shenqi>();
		public List<believe_shenqi> shenqi
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._shenqi;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._shenqi = value;
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SHENQI_XILIAN_CONFIRM()
        {
        }
	}

	/// <summary>
	/// A message with no fields. Its descriptor holds only the package name, the message name and
	/// the type.
	/// </summary>
	public class C2M_SHENQI_XILIAN_BAODI_ACTIVE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenqi";
				gs_PBMsgInfo.strMsgName = "C2M_SHENQI_XILIAN_BAODI_ACTIVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENQI_XILIAN_BAODI_ACTIVE);
				// Called with no AddFldInfo before it, so the descriptor is finished with an empty
				// field set.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

        /// <summary>
        /// Empty constructor. An instance has no state beyond its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SHENQI_XILIAN_BAODI_ACTIVE()
        {
        }
	}

}
