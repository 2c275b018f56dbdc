/*
 * Declares the PackChoiceQuestion messages: B2C_CHOICE_QUESTION_INFO with five numbered fields,
 * plus C2B_CHOICE_QUESTION_ANSWER and B2C_CHOICE_QUESTION_ANSWER, which each carry only option_id.
 * Every class builds its PBBase schema once, on the first call to its static GetPBMsgInfo, and
 * returns the cached object afterwards. Values live in private nullable fields, and every property
 * except percent unwraps with .Value, so reading one before it is assigned throws
 * InvalidOperationException. The two answer classes register identical field layouts and differ
 * only in message name and created type.
 */
using PBBase;
namespace PackChoiceQuestion
{
	public class B2C_CHOICE_QUESTION_INFO : PBBase.IPBData
	{
		/// <summary>
		/// Cached schema; it stays null until GetPBMsgInfo first runs, then every later call reuses
		/// it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		public B2C_CHOICE_QUESTION_INFO()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackChoiceQuestion";
				gs_PBMsgInfo.strMsgName = "B2C_CHOICE_QUESTION_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHOICE_QUESTION_INFO);
				global::PBBase.CPBFieldInfo pBFieldInfo;
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)1, "question_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)2, "option_id", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)3, "state", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)4, "end_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				// percent is the only field here whose fourth flag is true and the only property
				// exposed as nullable, so it may be left unset.
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)5, "percent", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				// Runs after all five fields are added, closing the list before the schema is
				// cached.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public int question_id
		{
			get
			{
				// Throws InvalidOperationException if question_id was never assigned.
				return this._question_id.Value;
			}
			set
			{
				this._question_id = value;
			}
		}
		public byte option_id
		{
			get
			{
				return this._option_id.Value;
			}
			set
			{
				this._option_id = value;
			}
		}
		public byte state
		{
			get
			{
				return this._state.Value;
			}
			set
			{
				this._state = value;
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
		/// <summary>
		/// Returns null when no value was assigned, instead of throwing like the other properties.
		/// </summary>
		public int? percent
		{
			get
			{
				return this._percent;
			}
			set
			{
				this._percent = value;
			}
		}
		private int? _question_id;
		private byte? _option_id;
		private byte? _state;
		private int? _end_time;
		private int? _percent;
	}
	public class C2B_CHOICE_QUESTION_ANSWER : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2B_CHOICE_QUESTION_ANSWER()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackChoiceQuestion";
				gs_PBMsgInfo.strMsgName = "C2B_CHOICE_QUESTION_ANSWER";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHOICE_QUESTION_ANSWER);
				global::PBBase.CPBFieldInfo pBFieldInfo;
				// Same field number, name and type as option_id in B2C_CHOICE_QUESTION_ANSWER, so
				// both messages share one layout.
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)1, "option_id", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public byte option_id
		{
			get
			{
				return this._option_id.Value;
			}
			set
			{
				this._option_id = value;
			}
		}
		private byte? _option_id;
	}
	public class B2C_CHOICE_QUESTION_ANSWER : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public B2C_CHOICE_QUESTION_ANSWER()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackChoiceQuestion";
				gs_PBMsgInfo.strMsgName = "B2C_CHOICE_QUESTION_ANSWER";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHOICE_QUESTION_ANSWER);
				global::PBBase.CPBFieldInfo pBFieldInfo;
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)1, "option_id", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public byte option_id
		{
			get
			{
				// Unwraps with .Value, so reading a message whose option_id was never assigned
				// throws here.
				return this._option_id.Value;
			}
			set
			{
				this._option_id = value;
			}
		}
		private byte? _option_id;
	}
}
