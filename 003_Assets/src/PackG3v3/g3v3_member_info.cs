/*
 * Describes one member with an identifier, nickname, level, several unsigned values and an
 * optional head id; g3v3_camp_info holds these in its members list. GetPBMsgInfo registers seven
 * numbered fields on the first call and caches the result. It is first reached either directly or
 * through the camp descriptor.
 */
namespace PackG3v3
{
	using PBBase;
	using System;

	public class g3v3_member_info : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The value-type fields are nullable so an unset state exists, and their getters read
		/// .Value, throwing InvalidOperationException if the setter was never called.
		/// </summary>
		private UInt64? _gcid;
		private string _nick;
		private int? _level;
		private UInt32? _fight_fc;
		private UInt32? _gender;
		private UInt32? _prof;
		private int? _head_id;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80696);
				gs_PBMsgInfo.tpCreateMsg = typeof(g3v3_member_info);
				CPBFieldInfo Field = new CPBFieldInfo(1, "gcid", false, false, null, typeof(UInt64), 0x13, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(3, "level", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(4, "fight_fc", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(5, "gender", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(6, "prof", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				// head_id is the only entry here passing true as the fourth argument, and it is
				// also the only property exposed as int?, so callers can test HasValue instead of
				// catching an exception.
				Field = new CPBFieldInfo(7, "head_id", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public UInt64 gcid
		{
			get
			{
				return this._gcid.Value;
			}
			set
			{
				this._gcid = value;
			}
		}

		/// <summary>
		/// nick is a plain reference and reads back null when unset rather than throwing.
		/// </summary>
		public string nick
		{
			get
			{
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}

		public int level
		{
			get
			{
				return this._level.Value;
			}
			set
			{
				this._level = value;
			}
		}

		public UInt32 fight_fc
		{
			get
			{
				return this._fight_fc.Value;
			}
			set
			{
				this._fight_fc = value;
			}
		}

		public UInt32 gender
		{
			get
			{
				return this._gender.Value;
			}
			set
			{
				this._gender = value;
			}
		}

		public UInt32 prof
		{
			get
			{
				return this._prof.Value;
			}
			set
			{
				this._prof = value;
			}
		}

		public int? head_id
		{
			get
			{
				return this._head_id;
			}
			set
			{
				this._head_id = value;
			}
		}
	}
}
