/*
 * Defines one task record message with eight fields and builds its descriptor on first request.
 * Fields 1 to 3 are plain int properties whose getters fail when unset, while gcid and aoi_id
 * expose their Nullable directly so that a missing value can be tested. For fields 5 to 7 the
 * descriptor pulls in the cached descriptors of wabao_task, caiji_scedule and monster_scedule
 * before it finishes, so those classes' GetPBMsgInfo also run during the first call here.
 */
using PBBase;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackLoverTemple
{
	public class ch_task : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// task_id, task_base_id and status all read through .Value, so accessing them on a record
		/// where they were never set throws InvalidOperationException.
		/// </summary>
		private Nullable<int> _task_id;

		private Nullable<int> _task_base_id;

		private Nullable<int> _status;

		private Nullable<long> _gcid;

		private wabao_task _wabao;

		private List<caiji_scedule> _caiji;

		private List<monster_scedule> _monster;

		private Nullable<int> _aoi_id;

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

		public int status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._status.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._status = new Nullable<int>(value);
			}
		}

		/// <summary>
		/// Returns the raw Nullable&lt;long&gt;, so an unset value comes back as null instead of
		/// throwing, and assigning null clears it.
		/// </summary>
		public Nullable<long> gcid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._gcid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._gcid = value;
			}
		}

		/// <summary>
		/// Null until assigned, and the getter returns the stored object itself.
		/// </summary>
		public wabao_task wabao
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._wabao;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._wabao = value;
			}
		}

		/// <summary>
		/// Both lists start null and are stored by reference as given.
		/// </summary>
		public List<caiji_scedule> caiji
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._caiji;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._caiji = value;
			}
		}

		public List<monster_scedule> monster
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._monster;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._monster = value;
			}
		}

		public Nullable<int> aoi_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._aoi_id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._aoi_id = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ch_task()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122646);
				gs_PBMsgInfo.tpCreateMsg = typeof(ch_task);
				// Fields 1 and 2 use the same name indexes, 114942 and 114756, as task_id and
				// task_base_id in task_npc, and field 1's index also matches the one in
				// C2PKM_LOVE_TEMPLE_ACCEPT.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114756), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// In this descriptor the second flag is true exactly for fields 4 to 8, whose
				// properties are nullable, a reference or a list, and the first flag is true only
				// for the two list fields, 6 and 7.
				cPBFieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22122), false, true, null, typeof(long), 13, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122664), false, true, wabao_task.GetPBMsgInfo(), typeof(wabao_task), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122678), true, true, caiji_scedule.GetPBMsgInfo(), typeof(List<caiji_scedule>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122692), true, true, monster_scedule.GetPBMsgInfo(), typeof(List<monster_scedule>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18550), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
