/*
 * Defines a message that carries one task_id integer, together with a lazily built descriptor. The
 * descriptor registers that integer as field 1, with a package name and a message name fetched by
 * index from JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T.
 */
using PBBase;
using System;
using System.Runtime.CompilerServices;

namespace PackLoverTemple
{
	public class C2PKM_LOVE_TEMPLE_ACCEPT : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Stays null until the setter runs, so reading task_id on a fresh instance makes
		/// Nullable.Value throw InvalidOperationException.
		/// </summary>
		private Nullable<int> _task_id;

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2PKM_LOVE_TEMPLE_ACCEPT()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built once and cached in the static field, so every later call returns that same
			// descriptor instance.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122888);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LOVE_TEMPLE_ACCEPT);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
