/*
 * Holds one arena entry with an ID, rank, score and an optional nested detail message of type
 * PackArena.ChArenaDetail. The integers live in nullable backing fields that throw when read
 * unset, while ch_detail is a plain reference that is null until assigned. GetPBMsgInfo builds the
 * field table once and caches it. For the nested field it calls ChArenaDetail.GetPBMsgInfo, so the
 * detail type's metadata is built before this table is finished.
 */
using PBBase;
using System;

namespace PackGlobalArena
{
	/// <summary>
	/// global_arena
	/// </summary>
	public partial class global_arena : PBBase.IPBData
	{
		#region Property Of Protocol

		/// <summary>
		/// Reading id, rank or score before a value is set throws InvalidOperationException from
		/// Nullable.Value.
		/// </summary>
		private int? _id;
		public int id
		{
			get
			{
				return this._id.Value;
			}
			set
			{
				this._id = value;
			}
		}
		private int? _rank;
		public int rank
		{
			get
			{
				return this._rank.Value;
			}
			set
			{
				this._rank = value;
			}
		}
		private int? _score;
		public int score
		{
			get
			{
				return this._score.Value;
			}
			set
			{
				this._score = value;
			}
		}
        /// <summary>
        /// Null until assigned; the getter returns it as is, with no default object created.
        /// </summary>
        private PackArena.ChArenaDetail _ch_detail;

		public PackArena.ChArenaDetail ch_detail
		{
			get
			{
				return this._ch_detail;
			}
			set
			{
				this._ch_detail = value;
			}
		}

		#endregion

		#region private static Attribute PBOptimize
		private static CPBMessageInfo gs_PBMsgInfo = null;
		#endregion

		public global_arena()
		{
			OnInit();
			DoConstructCollection();
			OnInited();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99416);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99382);
				gs_PBMsgInfo.tpCreateMsg = typeof(global_arena);
				CPBFieldInfo pbFieldInfo = null;
				pbFieldInfo = new CPBFieldInfo((int)global_arena.enumFld.id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)global_arena.enumFld.rank, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)global_arena.enumFld.score, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// Registered as PBDT_MESSAGE with the nested type's metadata, and with the fourth
				// argument true, as for process_index, the other field here that can read as null.
				pbFieldInfo = new CPBFieldInfo((int)global_arena.enumFld.ch_detail, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99444), false, true, PackArena.ChArenaDetail.GetPBMsgInfo(), typeof(PackArena.ChArenaDetail), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
