/*
 * Records a rank and score pair in nullable backing fields, and GetPBMsgInfo lazily builds and
 * caches metadata for the two int32 fields.
 */
using PBBase;
using System;

namespace PackGlobalArena
{
	/// <summary>
	/// history_info
	/// </summary>
	public partial class history_info : PBBase.IPBData
	{
		#region Property Of Protocol

		/// <summary>
		/// Both getters throw InvalidOperationException if the value was never set, since they read
		/// Nullable.Value.
		/// </summary>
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

		#endregion

		#region private static Attribute PBOptimize
		private static CPBMessageInfo gs_PBMsgInfo = null;
		#endregion

		public history_info()
		{
			OnInit();
			DoConstructCollection();
			OnInited();
		}

		/// <summary>
		/// The first call creates gs_PBMsgInfo; every later call skips the block and returns the
		/// cached object.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99466);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99382);
				gs_PBMsgInfo.tpCreateMsg = typeof(history_info);
				CPBFieldInfo pbFieldInfo = null;
				// Uses the same name keys and the same PBDT_INT32 wire type for rank and score as
				// global_arena.
				pbFieldInfo = new CPBFieldInfo((int)history_info.enumFld.rank, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)history_info.enumFld.score, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
