/*
 * Describes counter records and the request and response messages that fetch them. counter holds
 * three uint values, each stored as a nullable, so an unset value throws when read. The C2M_ and
 * C2B_ requests have no fields. The M2C_ and B2C_ responses each hold a List<counter>, registered
 * as a message-typed field whose nested descriptor is counter's own. Every class caches one
 * CPBMessageInfo in a static field, built on the first GetPBMsgInfo call: package name from
 * AiVF0Wc6T(62390), message name and type, fields in ascending number order, then
 * AddFldInfoFinished.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCounters
{
	/// <summary>
	/// Serves as the element type of the counters lists in both responses below. Its descriptor is
	/// pulled in when either response builds its own.
	/// </summary>
	public class counter : IPBData
	{
		public uint base_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Each getter here reads Nullable.Value, so a counter whose field was never
				// assigned throws InvalidOperationException on read rather than yielding 0.
				return this._base_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._base_id = new uint?(value);
			}
		}

		public uint count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._count.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._count = new uint?(value);
			}
		}

		public uint now_storeup_count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._now_storeup_count.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._now_storeup_count = new uint?(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public counter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62390);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62418);
				gs_PBMsgInfo.tpCreateMsg = typeof(counter);
				// Registers three uint32 fields with numbers 1, 2 and 3, each typed uint to match
				// the three properties, all with both flags false and no nested descriptor.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62436), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62454), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62468), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Runs once, after every field has been added, and so closes the first-call path.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private uint? _base_id;

		private uint? _count;

		private uint? _now_storeup_count;
	}

	public class C2M_COUNTER_GET_COUNTER : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_COUNTER_GET_COUNTER()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62390);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62506);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_COUNTER_GET_COUNTER);
				// This is an empty request, so the descriptor is finished right after its names
				// and type are set.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
	}

	public class M2C_COUNTER_GET_COUNTER : IPBData
	{
		public List<counter> counters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// No list is created by default, so this returns null until one is assigned. The
				// setter keeps the caller's List reference rather than building a new one.
				return this._counters;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._counters = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_COUNTER_GET_COUNTER()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62390);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62556);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COUNTER_GET_COUNTER);
				// The nested descriptor comes from counter.GetPBMsgInfo(), which builds counter's
				// descriptor first if it is not cached yet. The two flags are true here where
				// scalar fields pass false, and the CLR type is the List rather than counter
				// itself.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62606), true, true, counter.GetPBMsgInfo(), typeof(List<counter>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private List<counter> _counters;
	}

	public class C2B_COUNTER_GET_COUNTER : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_COUNTER_GET_COUNTER()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62390);
				// Uses the same package value as the other counter messages; only the message-name
				// key sets it apart from C2M_COUNTER_GET_COUNTER.
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62626);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_COUNTER_GET_COUNTER);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
	}

	public class B2C_COUNTER_GET_COUNTER : IPBData
	{
		public List<counter> counters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Same null-until-assigned rule as M2C_COUNTER_GET_COUNTER.counters, so callers
				// must check for null before iterating.
				return this._counters;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._counters = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_COUNTER_GET_COUNTER()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62390);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62676);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_COUNTER_GET_COUNTER);
				// Builds and adds the field in one call, with the same number, name key 62606,
				// flags and nested descriptor as M2C_COUNTER_GET_COUNTER. Both responses therefore
				// describe their list the same way.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62606), true, true, counter.GetPBMsgInfo(), typeof(List<counter>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private List<counter> _counters;
	}
}
