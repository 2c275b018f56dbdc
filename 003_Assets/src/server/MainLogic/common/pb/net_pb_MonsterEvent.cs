/*
 * Declares the M2C_MONSTER_EVENT_ACT message for PackMonsterEvent, with four int32 fields: begin
 * and end times and two award counts. Values sit in nullable fields whose getters throw if they
 * are read before being set. GetPBMsgInfo builds the descriptor on its first call and caches it in
 * a static.
 */
using PBBase;
using System;

namespace PackMonsterEvent
{
	public class M2C_MONSTER_EVENT_ACT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Time values are plain int32, and this code fixes no unit or epoch for them.
		/// </summary>
		private int? _begin_time;

		private int? _end_time;

		private int? _award_cnt_monster;

		private int? _award_cnt_monster_boss;

		public int begin_time
		{
			get
			{
				return this._begin_time.Value;
			}
			set
			{
				this._begin_time = value;
			}
		}

		public int end_time
		{
			get
			{
				return this._end_time.Value;
			}
			set
			{
				this._end_time = value;
			}
		}

		public int award_cnt_monster
		{
			get
			{
				return this._award_cnt_monster.Value;
			}
			set
			{
				this._award_cnt_monster = value;
			}
		}

		public int award_cnt_monster_boss
		{
			get
			{
				return this._award_cnt_monster_boss.Value;
			}
			set
			{
				this._award_cnt_monster_boss = value;
			}
		}

		/// <summary>
		/// Registers fields 1 to 4 in property order, all as PBDT_INT32, and then calls
		/// AddFldInfoFinished. A new property would need its own AddFldInfo before that call.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackMonsterEvent";
				gs_PBMsgInfo.strMsgName = "M2C_MONSTER_EVENT_ACT";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MONSTER_EVENT_ACT);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "begin_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, "award_cnt_monster", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, "award_cnt_monster_boss", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
