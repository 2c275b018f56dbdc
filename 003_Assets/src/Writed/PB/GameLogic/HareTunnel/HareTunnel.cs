/*
 * Defines the message classes of the PackGoddess package for the PBBase library. Each class
 * implements IPBData and has a static GetPBMsgInfo that builds a CPBMessageInfo on first call and
 * caches it. That object lists each field's number, name, CLR type and PBMSG_DATATYPE. Goddess is
 * used as a nested message: M2C_GODDESS_GET_MAKE_UP_INFO holds a list of them and
 * M2C_GODDESS_MAKE_UP holds one, and both call Goddess.GetPBMsgInfo while building their own
 * description. Scalar values sit in Nullable backing fields, so a field that was never set is kept
 * apart from a zero value.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGoddess
{
	public class Goddess : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The description is built only while the static field is null; every later call
			// returns the same cached instance.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(Goddess);
				gs_PBMsgInfo.strMsgName = "Goddess";
				gs_PBMsgInfo.strPkgName = "PackGoddess";
				CPBFieldInfo stFieldInfo;
				// Arguments give the field number, then the field name, and end with the CLR type
				// and the PBDT code. The CLR type here, uint, matches the id property.
				stFieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(2, "is_reward", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(3, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(4, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				// Called once, after the last AddFldInfo and before the description is cached and
				// returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// The getter reads Nullable.Value, so reading id before it has been assigned throws
		/// InvalidOperationException.
		/// </summary>
		public uint id
		{get {return _id.Value;} set {_id = value;}}


		public bool is_reward
		{get {return _is_reward.Value;} set {_is_reward = value;}}


		public int level
		{get {return _level.Value;} set {_level = value;}}


		public int num
		{get {return _num.Value;} set {_num = value;}}


		private static CPBMessageInfo gs_PBMsgInfo = null;
		private Nullable<uint> _id;
		private Nullable<bool> _is_reward;
		private Nullable<int> _level;
		private Nullable<int> _num;
	}

	/// <summary>
	/// Holds a repeated field of nested Goddess messages.
	/// </summary>
	public class M2C_GODDESS_GET_MAKE_UP_INFO : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_GET_MAKE_UP_INFO);
				gs_PBMsgInfo.strMsgName = "M2C_GODDESS_GET_MAKE_UP_INFO";
				gs_PBMsgInfo.strPkgName = "PackGoddess";
				CPBFieldInfo stFieldInfo;
				// Goddess.GetPBMsgInfo() is passed in, so the element description exists before
				// this list field is registered. The declared type is List<Goddess> with
				// PBDT_MESSAGE, and the third and fourth arguments are true only here.
				stFieldInfo = new CPBFieldInfo(1, "goddess_list", true, true, Goddess.GetPBMsgInfo(), typeof(List<Goddess>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// The setter accepts any list, including null, and replaces the one created at
		/// construction.
		/// </summary>
		public List<Goddess> goddess_list
		{get {return _goddess_list;} set {_goddess_list = value;}}


		private static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Starts as an empty list, so a new instance reads goddess_list as empty rather than null.
		/// </summary>
		private List<Goddess> _goddess_list = new List<Goddess>();
	}

	/// <summary>
	/// Carries a single goddess_id as an unsigned 32-bit field.
	/// </summary>
	public class C2M_GODDESS_MAKE_UP : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_MAKE_UP);
				gs_PBMsgInfo.strMsgName = "C2M_GODDESS_MAKE_UP";
				gs_PBMsgInfo.strPkgName = "PackGoddess";
				CPBFieldInfo stFieldInfo;
				stFieldInfo = new CPBFieldInfo(1, "goddess_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Like the other scalar getters, this throws InvalidOperationException until goddess_id is
		/// set.
		/// </summary>
		public uint goddess_id
		{get {return _goddess_id.Value;} set {_goddess_id = value;}}


		private static CPBMessageInfo gs_PBMsgInfo = null;
		private Nullable<uint> _goddess_id;
	}

	/// <summary>
	/// Wraps a single nested Goddess in field 1.
	/// </summary>
	public class M2C_GODDESS_MAKE_UP : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_MAKE_UP);
				gs_PBMsgInfo.strMsgName = "M2C_GODDESS_MAKE_UP";
				gs_PBMsgInfo.strPkgName = "PackGoddess";
				CPBFieldInfo stFieldInfo;
				// The field is typed as a single Goddess rather than a list, and the third and
				// fourth arguments are false.
				stFieldInfo = new CPBFieldInfo(1, "goddess_info", false, false, Goddess.GetPBMsgInfo(), typeof(Goddess), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public Goddess goddess_info
		{get {return _goddess_info;} set {_goddess_info = value;}}


		private static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Starts as a new Goddess, so goddess_info is not null by default. Its id, is_reward,
		/// level and num still throw when read until they are assigned.
		/// </summary>
		private Goddess _goddess_info = new Goddess();
	}

	public class ChGoddess : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(ChGoddess);
				gs_PBMsgInfo.strMsgName = "ChGoddess";
				gs_PBMsgInfo.strPkgName = "PackGoddess";
				CPBFieldInfo stFieldInfo;
				stFieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				// goddess_id is declared int32 in this message, whereas C2M_GODDESS_MAKE_UP
				// declares it uint32.
				stFieldInfo = new CPBFieldInfo(2, "goddess_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(3, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				// The fourth argument is true for this field and field 5, and these two are the
				// only ones whose properties return Nullable<int>.
				stFieldInfo = new CPBFieldInfo(4, "horse_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(5, "horse_lv", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int id
		{get {return _id.Value;} set {_id = value;}}


		public int goddess_id
		{get {return _goddess_id.Value;} set {_goddess_id = value;}}


		public int level
		{get {return _level.Value;} set {_level = value;}}


		/// <summary>
		/// Returns the Nullable itself instead of .Value, so callers check HasValue instead of
		/// risking an exception. For example, an unset horse_id reads as null, not 0.
		/// </summary>
		public Nullable<int> horse_id
		{get {return _horse_id;} set {_horse_id = value;}}


		public Nullable<int> horse_lv
		{get {return _horse_lv;} set {_horse_lv = value;}}


		private static CPBMessageInfo gs_PBMsgInfo = null;
		private Nullable<int> _id;
		private Nullable<int> _goddess_id;
		private Nullable<int> _level;
		private Nullable<int> _horse_id;
		private Nullable<int> _horse_lv;
	}

	/// <summary>
	/// Holds four int32 settings: max_level, normal_exp, add_exp and coin_rate. They follow the
	/// same lazily cached description pattern as the classes above.
	/// </summary>
	public class goddess_conf : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(goddess_conf);
				gs_PBMsgInfo.strMsgName = "goddess_conf";
				gs_PBMsgInfo.strPkgName = "PackGoddess";
				CPBFieldInfo stFieldInfo;
				stFieldInfo = new CPBFieldInfo(1, "max_level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(2, "normal_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(3, "add_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new CPBFieldInfo(4, "coin_rate", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// All four getters in this class read .Value, so each one throws until its field has been
		/// assigned.
		/// </summary>
		public int max_level
		{get {return _max_level.Value;} set {_max_level = value;}}


		public int normal_exp
		{get {return _normal_exp.Value;} set {_normal_exp = value;}}


		public int add_exp
		{get {return _add_exp.Value;} set {_add_exp = value;}}


		public int coin_rate
		{get {return _coin_rate.Value;} set {_coin_rate = value;}}


		private static CPBMessageInfo gs_PBMsgInfo = null;
		private Nullable<int> _max_level;
		private Nullable<int> _normal_exp;
		private Nullable<int> _add_exp;
		private Nullable<int> _coin_rate;
	}
}
