/*
 * Defines a protocol message with step_id, score_has and score_upgrade as int32 fields 1 to 3, and
 * two repeated DayAwardInfo lists, award_random (4) and award_fixed (5). GetPBMsgInfo builds the
 * schema once and caches it. For the list fields it also calls DayAwardInfo.GetPBMsgInfo, so
 * DayAwardInfo's schema is built first if it does not exist yet. The int fields use Nullable<int>
 * storage, while the constructor creates both lists empty.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackChristmas
{
	public class B2C_CHRISTMAS_SNOWMAN_INFO : IPBData
	{
		public B2C_CHRISTMAS_SNOWMAN_INFO()
		{
			// The backing fields are still null when the constructor runs, so both lists always
			// start out empty rather than null; a later setter call can still store null.
			if (this.award_random == null)
			{
				this.award_random = new List<DayAwardInfo>();
			}
			if (this.award_fixed == null)
			{
				this.award_fixed = new List<DayAwardInfo>();
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			CPBFieldInfo lv_PBFieldInfo;
			if (B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo == null)
			{
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.strMsgName = "B2C_CHRISTMAS_SNOWMAN_INFO";
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.strPkgName = "PackChristmas";
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHRISTMAS_SNOWMAN_INFO);
				lv_PBFieldInfo = new CPBFieldInfo(1, "step_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				lv_PBFieldInfo = new CPBFieldInfo(2, "score_has", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				lv_PBFieldInfo = new CPBFieldInfo(3, "score_upgrade", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				// Unlike the int fields, the list fields pass the nested DayAwardInfo schema and
				// typeof(List<DayAwardInfo>) with the PBDT_MESSAGE data type.
				lv_PBFieldInfo = new CPBFieldInfo(4, "award_random", true, true, DayAwardInfo.GetPBMsgInfo(), typeof(List<DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				lv_PBFieldInfo = new CPBFieldInfo(5, "award_fixed", true, true, DayAwardInfo.GetPBMsgInfo(), typeof(List<DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo;
			return result;
		}

		private Nullable<int> _step_id;
		public int step_id
		{
			get
			{
				// Like the other int getters here, this throws InvalidOperationException when the
				// field was never assigned.
				return this._step_id.Value;
			}
			set
			{
				this._step_id = new Nullable<int>(value);
			}
		}

		private Nullable<int> _score_has;
		public int score_has
		{
			get
			{
				return this._score_has.Value;
			}
			set
			{
				this._score_has = new Nullable<int>(value);
			}
		}

		private Nullable<int> _score_upgrade;
		public int score_upgrade
		{
			get
			{
				return this._score_upgrade.Value;
			}
			set
			{
				this._score_upgrade = new Nullable<int>(value);
			}
		}

		private List<DayAwardInfo> _award_random;
		public List<DayAwardInfo> award_random
		{
			get
			{
				// Returns the stored list reference itself, so callers who add items change this
				// message's contents.
				return this._award_random;
			}
			set
			{
				this._award_random = value;
			}
		}

		private List<DayAwardInfo> _award_fixed;
		public List<DayAwardInfo> award_fixed
		{
			get
			{
				return this._award_fixed;
			}
			set
			{
				this._award_fixed = value;
			}
		}
	}
}
