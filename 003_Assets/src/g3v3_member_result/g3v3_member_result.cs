/*
 * Holds one member's PvP result: character id, level, nickname, damage, rating, attack count and
 * share, honour gained and its multiplier, power bonus, kills, profession, gender and an optional
 * head id. Every value except nick lives in a nullable backing field behind a typed property.
 * GetPBMsgInfo builds the descriptor once, numbering the fields 1 to 14 in declaration order with
 * matching data types, and caches it statically. g3v3_camp_result uses this descriptor for each
 * entry in its members list.
 */
using PBBase;

namespace PackG3v3
{
	/// <summary>
	/// pvp成员战绩
	/// </summary>
	public class g3v3_member_result : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// 角色数据
		/// </summary>
		private ulong? _gcid;
		/// <summary>
		/// 角色数据
		/// </summary>
		public ulong gcid
		{
			get
			{
				// Like every getter here except nick and head_id, this casts the nullable field
				// and throws InvalidOperationException when gcid was never set.
				return (ulong)this._gcid;
			}
			set
			{
				this._gcid = value;
			}
		}
		/// <summary>
		/// 等级
		/// </summary>
		private uint? _level;
		/// <summary>
		/// 等级
		/// </summary>
		public uint level
		{
			get
			{
				return (uint)this._level;
			}
			set
			{
				this._level = value;
			}
		}
		/// <summary>
		/// 昵称
		/// </summary>
		private string _nick;
		/// <summary>
		/// 昵称
		/// </summary>
		public string nick
		{
			get
			{
				// nick is a plain string field, so reading it while unset returns null instead of
				// throwing.
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}
		/// <summary>
		/// 总造成伤害
		/// </summary>
		private long? _harm;
		/// <summary>
		/// 总造成伤害
		/// </summary>
		public long harm
		{
			get
			{
				// harm is signed 64-bit and is registered as INT64 below, unlike the unsigned
				// 32-bit counters.
				return (long)this._harm;
			}
			set
			{
				this._harm = value;
			}
		}
		/// <summary>
		/// 成员的评分
		/// </summary>
		private uint? _score;
		/// <summary>
		/// 成员的评分
		/// </summary>
		public uint score
		{
			get
			{
				return (uint)this._score;
			}
			set
			{
				this._score = value;
			}
		}
		/// <summary>
		/// 输出次数
		/// </summary>
		private uint? _attack_times;
		/// <summary>
		/// 输出次数
		/// </summary>
		public uint attack_times
		{
			get
			{
				return (uint)this._attack_times;
			}
			set
			{
				this._attack_times = value;
			}
		}
		/// <summary>
		/// 输出次数占比
		/// </summary>
		private float? _attack_times_perc;
		/// <summary>
		/// 输出次数占比
		/// </summary>
		public float attack_times_perc
		{
			get
			{
				// attack_times_perc is a float stored as given; nothing here relates it to
				// attack_times.
				return (float)this._attack_times_perc;
			}
			set
			{
				this._attack_times_perc = value;
			}
		}
		/// <summary>
		/// 成员增加的armyhonour
		/// </summary>
		private uint? _honour;
		/// <summary>
		/// 成员增加的armyhonour
		/// </summary>
		public uint honour
		{
			get
			{
				return (uint)this._honour;
			}
			set
			{
				this._honour = value;
			}
		}
		/// <summary>
		/// 系数
		/// </summary>
		private uint? _honour_multi;
		/// <summary>
		/// 系数
		/// </summary>
		public uint honour_multi
		{
			get
			{
				// honour_multi is kept apart from honour; this class does no arithmetic between
				// them.
				return (uint)this._honour_multi;
			}
			set
			{
				this._honour_multi = value;
			}
		}
		/// <summary>
		/// 战力加成
		/// </summary>
		private uint? _fight_fc;
		/// <summary>
		/// 战力加成
		/// </summary>
		public uint fight_fc
		{
			get
			{
				return (uint)this._fight_fc;
			}
			set
			{
				this._fight_fc = value;
			}
		}
		/// <summary>
		/// 击杀数
		/// </summary>
		private uint? _kill_num;
		/// <summary>
		/// 击杀数
		/// </summary>
		public uint kill_num
		{
			get
			{
				return (uint)this._kill_num;
			}
			set
			{
				this._kill_num = value;
			}
		}
		/// <summary>
		/// 职业
		/// </summary>
		private int? _prof;
		/// <summary>
		/// 职业
		/// </summary>
		public int prof
		{
			get
			{
				// prof and gender are signed int and are registered as INT32.
				return (int)this._prof;
			}
			set
			{
				this._prof = value;
			}
		}
		/// <summary>
		/// 性别
		/// </summary>
		private int? _gender;
		/// <summary>
		/// 性别
		/// </summary>
		public int gender
		{
			get
			{
				return (int)this._gender;
			}
			set
			{
				this._gender = value;
			}
		}
		/// <summary>
		/// 变更后头像id
		/// </summary>
		private int? _head_id;
		/// <summary>
		/// 变更后头像id
		/// </summary>
		public int? head_id
		{
			get
			{
				// Only head_id exposes int?, so it returns null when unset instead of throwing;
				// callers must check HasValue.
				return this._head_id;
			}
			set
			{
				this._head_id = value;
			}
		}

		public g3v3_member_result()
		{
			
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is assigned to the static field before its fields are added and is
			// built only while that field is null, so later calls reuse the same instance.
			if (null == gs_PBMsgInfo)
			{
				CPBFieldInfo fldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackG3v3";
				gs_PBMsgInfo.strMsgName = "g3v3_member_result";
				gs_PBMsgInfo.tpCreateMsg = typeof(g3v3_member_result);
				// Field numbers run 1 to 14 in the order below. Each CPBFieldInfo pairs a CLR type
				// with a PBMSG_DATATYPE, for example ulong with UINT64 for gcid and float with
				// FLOAT for attack_times_perc.
				fldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(3, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(4, "harm", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(5, "score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(6, "attack_times", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(7, "attack_times_perc", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(8, "honour", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(9, "honour_multi", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(10, "fight_fc", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(11, "kill_num", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(12, "prof", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(13, "gender", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// head_id is registered with typeof(int) even though its property is int?, and it
				// is the only field here that sets the fourth argument to true.
				fldInfo = new CPBFieldInfo(14, "head_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Closes registration once all 14 fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
