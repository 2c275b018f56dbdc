/*
 * Defines a message for an NPC entry with an id, x and y floats, a task_id, a task_base_id and an
 * accept flag, plus a cached descriptor that numbers those six fields 1 to 6 in property order.
 * PKM2C_LOVE_TEMPLE_NPC_INFO nests this descriptor for its list field, so the first call there
 * also builds this one. Each getter reads .Value, so every field must be set before it is read.
 */
using PBBase;
using System;
using System.Runtime.CompilerServices;

namespace PackLoverTemple
{
	public class task_npc : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// All six backing fields start as empty Nullables, so reading any property before it is
		/// set throws InvalidOperationException; for example, a task_npc that is constructed and
		/// read without assignments fails on npc_id.
		/// </summary>
		private Nullable<int> _npc_id;

		private Nullable<float> _x;

		private Nullable<float> _y;

		private Nullable<int> _task_id;

		private Nullable<int> _task_base_id;

		private Nullable<bool> _is_accept;

		public int npc_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._npc_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._npc_id = new Nullable<int>(value);
			}
		}

		public float x
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (float)this._x.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._x = new Nullable<float>(value);
			}
		}

		public float y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (float)this._y.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._y = new Nullable<float>(value);
			}
		}

		public int task_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._task_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._task_id = new Nullable<int>(value);
			}
		}

		public int task_base_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._task_base_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._task_base_id = new Nullable<int>(value);
			}
		}

		/// <summary>
		/// is_accept has no false default: an unset flag throws when read instead of returning
		/// false.
		/// </summary>
		public bool is_accept
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._is_accept.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_accept = new Nullable<bool>(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public task_npc()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122710);
				gs_PBMsgInfo.tpCreateMsg = typeof(task_npc);
				// Unlike ch_task's optional fields, every field here passes false for both flags,
				// which matches properties that never expose null.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118290), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20214), false, false, null, typeof(float), 18, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20220), false, false, null, typeof(float), 18, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Fields 4 and 5 reuse the name indexes that ch_task uses for its fields 1 and 2.
				cPBFieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114756), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The bool field is registered with typeof(bool), and AddFldInfoFinished is called
				// only after all six fields are added.
				cPBFieldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122730), false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
