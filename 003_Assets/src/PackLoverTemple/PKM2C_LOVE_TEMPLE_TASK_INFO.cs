/*
 * Defines a message with a list of ch_task records, a list of integers and an unsigned end_time,
 * along with a descriptor that lists them as fields 1 to 3. GetPBMsgInfo builds the descriptor
 * once, nests the ch_task descriptor for field 1, and calls AddFldInfoFinished after the third
 * field.
 */
using PBBase;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackLoverTemple
{
	public class PKM2C_LOVE_TEMPLE_TASK_INFO : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Both list fields start null, and the getters hand back the stored reference, so callers
		/// share the list and can change it.
		/// </summary>
		private List<ch_task> _tasks;

		private System.Collections.Generic.List<int> _aoi_ids;

		private Nullable<uint> _end_time;

		public List<ch_task> tasks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._tasks;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._tasks = value;
			}
		}

		public System.Collections.Generic.List<int> aoi_ids
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._aoi_ids;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._aoi_ids = value;
			}
		}

		public uint end_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if read before a value was set, because
				// _end_time is an empty Nullable<uint> after construction.
				return this._end_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._end_time = new Nullable<uint>(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PKM2C_LOVE_TEMPLE_TASK_INFO()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122830);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_TASK_INFO);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(63008), true, true, ch_task.GetPBMsgInfo(), typeof(List<ch_task>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Field 2 passes null as its nested descriptor because its elements are plain int
				// values, not messages.
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19948), true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
