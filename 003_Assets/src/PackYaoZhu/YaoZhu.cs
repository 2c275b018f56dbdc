/*
 * Six message classes in three pairs that share a suffix (GET_INFO, DO, RESET): the C2M classes
 * hold no data, while the M2C classes keep their values in private nullable or list members behind
 * public properties. Each class has a static GetPBMsgInfo that builds a CPBMessageInfo descriptor
 * on its first call and caches it in a static field, so later calls return the same instance. A
 * descriptor records a package name, a message name and the type to create. For M2C classes it
 * also gets one CPBFieldInfo per field, added in number order before AddFldInfoFinished is called.
 * Building the M2C_YAOZHU_GET_INFO descriptor also builds or fetches the one from Rewards.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackYaoZhu
{
	/// <summary>
	/// Carries no fields; its descriptor is finished without any field entries being added.
	/// </summary>
	public class C2M_YAOZHU_GET_INFO : PBBase.IPBData

	{
		/// <summary>
		/// Cached descriptor, null until the first GetPBMsgInfo call builds it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_YAOZHU_GET_INFO()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The null check means construction runs once; every later call goes straight to the
			// return with the cached instance.
			bool flag = (gs_PBMsgInfo == null);
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				// The package-name lookup is the same in all six classes; only the message-name
				// lookup differs from class to class.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198918);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198958);
				// tpCreateMsg records the concrete type, here this class itself.
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YAOZHU_GET_INFO);
				// Called even with no fields added, keeping the same final step used by the
				// classes that do add fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
			return cPBMessageInfo;
		}
	}
	public class M2C_YAOZHU_GET_INFO : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Scalar fields are nullable, so an unset value stays distinct from zero; their getters
		/// read .Value and throw InvalidOperationException if the field was never assigned.
		/// </summary>
		private byte? _is_has_yaozhu;
		private int? _end_day;
		private int? _reset_times;
		private int? _reset_gold;
		/// <summary>
		/// List fields get no default instance: they stay null until assigned, and their getters
		/// return null rather than an empty list.
		/// </summary>
		private List<int> _cost_golds;
		private List<Rewards> _all_rewards;
		private int? _my_reset_times;
		private List<int> _my_rewards;
		private int? _min_level;
		private int? _max_level;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_YAOZHU_GET_INFO()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			bool flag = (gs_PBMsgInfo == null);
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198918);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199000);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YAOZHU_GET_INFO);
				// Field numbers run 1 to 10 in the same order as the private members above; each
				// entry pairs a number with a name lookup, two flags, an optional nested
				// descriptor, the CLR type and a numeric code.
				cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199042), false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199072), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199090), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199116), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The list-typed fields (5, 6 and 8) are the only ones passed true for both flags.
				cPBFieldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199140), true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Rewards.GetPBMsgInfo runs here, so the Rewards descriptor is built or fetched
				// first and attached as the nested descriptor for all_rewards; this entry also
				// uses code 21 where the int fields use 12.
				cPBFieldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74954), true, true, Rewards.GetPBMsgInfo(), typeof(List<Rewards>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199164), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199196), true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199220), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47704), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Called once, after all ten field entries have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo result = gs_PBMsgInfo;
			return result;
		}

		public byte is_has_yaozhu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// This class has no HasValue accessor, so reading any nullable-backed property
				// before it is set throws rather than returning zero.
				return _is_has_yaozhu.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_is_has_yaozhu = value;
			}
		}

		public int end_day
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _end_day.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_end_day = value;
			}
		}

		public int reset_times
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _reset_times.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_reset_times = value;
			}
		}

		public int reset_gold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _reset_gold.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_reset_gold = value;
			}
		}

		public List<int> cost_golds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored reference itself, so a caller that adds to the list changes
				// this message's list.
				return _cost_golds;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cost_golds = value;
			}
		}

		public List<Rewards> all_rewards
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _all_rewards;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_all_rewards = value;
			}
		}

		public int my_reset_times
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _my_reset_times.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_my_reset_times = value;
			}
		}

		public List<int> my_rewards
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _my_rewards;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_my_rewards = value;
			}
		}

		public int min_level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _min_level.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_min_level = value;
			}
		}

		public int max_level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _max_level.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_max_level = value;
			}
		}
	}
	/// <summary>
	/// Like C2M_YAOZHU_GET_INFO, its descriptor holds only the package name, message name and type.
	/// </summary>
	public class C2M_YAOZHU_DO : PBBase.IPBData

	{
		private static CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_YAOZHU_DO()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Same once-only construction as the other classes; the cached instance is returned on
			// every later call.
			bool flag = (gs_PBMsgInfo == null);
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198918);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199242);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YAOZHU_DO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
			return cPBMessageInfo;
		}
	}
	public class M2C_YAOZHU_DO : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The only data field, numbered 1 in the descriptor.
		/// </summary>
		private byte? _id;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_YAOZHU_DO()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			bool flag = (gs_PBMsgInfo == null);
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198918);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199272);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YAOZHU_DO);
				// Declared as byte with code 14, the same type and code used for is_has_yaozhu.
				cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo result = gs_PBMsgInfo;
			return result;
		}

		public byte id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if id was never assigned.
				return _id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_id = value;
			}
		}
	}
	/// <summary>
	/// Field-less like the other C2M classes; only its message-name lookup sets it apart.
	/// </summary>
	public class C2M_YAOZHU_RESET : PBBase.IPBData

	{
		private static CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_YAOZHU_RESET()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = (gs_PBMsgInfo == null);
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198918);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199302);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YAOZHU_RESET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
			return cPBMessageInfo;
		}
	}
	public class M2C_YAOZHU_RESET : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Holds only a reset count, with the same int type as my_reset_times in
		/// M2C_YAOZHU_GET_INFO.
		/// </summary>
		private int? _my_reset_times;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_YAOZHU_RESET()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			bool flag = (gs_PBMsgInfo == null);
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198918);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199338);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YAOZHU_RESET);
				// Uses the same name lookup as field 7 of M2C_YAOZHU_GET_INFO but is numbered 1
				// here, since it is this message's only field.
				cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199164), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo result = gs_PBMsgInfo;
			return result;
		}

		public int my_reset_times
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if my_reset_times was never assigned.
				return _my_reset_times.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_my_reset_times = value;
			}
		}
	}
}
