/*
 * Declares message data classes for a world cup guessing feature, each implementing IPBData and
 * exposing a static GetPBMsgInfo that builds, on first call, a shared CPBMessageInfo listing its
 * fields by number, name, type and nested schema. Scalar fields are held as nullable ints whose
 * getters return 0 while unset, and list fields start as empty lists. Schemas that contain
 * WorldCupTeamGuessInfo call its GetPBMsgInfo while building their own, so that nested schema
 * exists first. Two classes register no fields at all.
 */
using System.Collections.Generic;
using PBBase;



namespace PackWorldCup 
{
	public class B2C_WORLDCUP_TEAM_GUESS_LIST : IPBData
	{
		/// <summary>
		/// Schema cache: null until the first GetPBMsgInfo call, then reused by every later call
		/// for this class.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		/// <summary>
		/// Starts as an empty list, so reading arr_data before anything is assigned gives an empty
		/// list rather than null; the setter replaces the list with whatever is passed, null
		/// included.
		/// </summary>
		private List<WorldCupTeamGuessInfo> _arr_data = new List<WorldCupTeamGuessInfo>();

		/// <summary>
		/// Nullable so that "never set" stays distinct from an explicit 0 inside the object, though
		/// the public getter reports both as 0.
		/// </summary>
		private int? _win_num;

		private int? _fail_num;

		public B2C_WORLDCUP_TEAM_GUESS_LIST()
		{
		}

		/// <summary>
		/// Registers fields in ascending field-number order, then calls AddFldInfoFinished to close
		/// registration; once the cache is filled, later calls skip the whole block and return the
		/// same instance.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_TEAM_GUESS_LIST);
				gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_TEAM_GUESS_LIST";
				gs_PBMsgInfo.strPkgName = "PackWorldCup";
				CPBFieldInfo FldInfo;
				// Field 1 nests WorldCupTeamGuessInfo's schema, so that schema is built here first
				// if it was not already.
				FldInfo = new CPBFieldInfo(1, "arr_data", true, true, WorldCupTeamGuessInfo.GetPBMsgInfo(), typeof(List<WorldCupTeamGuessInfo>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				FldInfo = new CPBFieldInfo(2, "win_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				FldInfo = new CPBFieldInfo(3, "fail_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo PBMsgInfo = gs_PBMsgInfo;
			return PBMsgInfo;
		}
		
		public List<WorldCupTeamGuessInfo> arr_data
		{
			get
			{
				return _arr_data;
			}
			set
			{
				_arr_data = value;
			}
		}
		public int win_num
		{
			get
			{
				// Unset reads as 0; after win_num = 5 it reads 5, and after win_num = 0 the field
				// holds 0 rather than null.
				return _win_num== null? (int)0 : _win_num.Value;
			}
			set
			{
				_win_num = value;
			}
		}
		public int fail_num
		{
			get
			{
				return _fail_num== null? (int)0 : _fail_num.Value;
			}
			set
			{
				_fail_num = value;
			}
		}
	}
	/// <summary>
	/// Carries three int fields, each defaulting to 0 when read unset.
	/// </summary>
	public class C2B_WORLDCUP_TEAM_GUESS_BET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _unique_key;

		private int? _country_id;

		private int? _equip_num;

		public C2B_WORLDCUP_TEAM_GUESS_BET()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_TEAM_GUESS_BET);
				gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_TEAM_GUESS_BET";
				gs_PBMsgInfo.strPkgName = "PackWorldCup";
				CPBFieldInfo FldInfo;
				// Field numbers 1 to 3 here must stay matched to the property names given, since
				// each CPBFieldInfo pairs a number with a name and type.
				FldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				FldInfo = new CPBFieldInfo(2, "country_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				FldInfo = new CPBFieldInfo(3, "equip_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo PBMsgInfo = gs_PBMsgInfo;
			return PBMsgInfo;
		}
		
		public int unique_key
		{
			get
			{
				// Returns 0 both when the key was never set and when it was set to 0.
				return _unique_key== null? (int)0 : _unique_key.Value;
			}
			set
			{
				_unique_key = value;
			}
		}
		public int country_id
		{
			get
			{
				return _country_id== null? (int)0 : _country_id.Value;
			}
			set
			{
				_country_id = value;
			}
		}
		public int equip_num
		{
			get
			{
				return _equip_num== null? (int)0 : _equip_num.Value;
			}
			set
			{
				_equip_num = value;
			}
		}
	}
	public class B2C_WORLDCUP_TEAM_GUESS_BET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		/// <summary>
		/// Unlike the list fields, this starts as null, so reading data before assignment yields
		/// null.
		/// </summary>
		private WorldCupTeamGuessInfo _data = null;

		public B2C_WORLDCUP_TEAM_GUESS_BET()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_TEAM_GUESS_BET);
				gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_TEAM_GUESS_BET";
				gs_PBMsgInfo.strPkgName = "PackWorldCup";
				CPBFieldInfo FldInfo;
				// A single nested field: not a list, but still pointing at WorldCupTeamGuessInfo's
				// schema, so it is built before this one.
				FldInfo = new CPBFieldInfo(1, "data", false, false, WorldCupTeamGuessInfo.GetPBMsgInfo(), typeof(WorldCupTeamGuessInfo), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo PBMsgInfo = gs_PBMsgInfo;
			return PBMsgInfo;
		}
		
		public WorldCupTeamGuessInfo data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}
	}
	/// <summary>
	/// Has no fields; its schema carries only the message name, package and type.
	/// </summary>
	public class C2B_WORLDCUP_TEAM_GUESS_RESULT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2B_WORLDCUP_TEAM_GUESS_RESULT()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_TEAM_GUESS_RESULT);
				gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_TEAM_GUESS_RESULT";
				gs_PBMsgInfo.strPkgName = "PackWorldCup";
				// AddFldInfoFinished is still called with nothing registered, matching the build
				// sequence of the classes with fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo PBMsgInfo = gs_PBMsgInfo;
			return PBMsgInfo;
		}
	}
	public class B2C_WORLDCUP_TEAM_GUESS_RESULT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _win_percent;

		/// <summary>
		/// Starts empty, so arr_nick reads as an empty list until replaced.
		/// </summary>
		private List<string> _arr_nick = new List<string>();

		private int? _my_guess_num;

		private int? _my_percent;

		public B2C_WORLDCUP_TEAM_GUESS_RESULT()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_TEAM_GUESS_RESULT);
				gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_TEAM_GUESS_RESULT";
				gs_PBMsgInfo.strPkgName = "PackWorldCup";
				CPBFieldInfo FldInfo;
				FldInfo = new CPBFieldInfo(1, "win_percent", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				// Uses the same list flags as arr_data but passes no nested schema, since the
				// elements are plain strings.
				FldInfo = new CPBFieldInfo(2, "arr_nick", true, true, null, typeof(List<string>), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				FldInfo = new CPBFieldInfo(3, "my_guess_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				FldInfo = new CPBFieldInfo(4, "my_percent", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(FldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo PBMsgInfo = gs_PBMsgInfo;
			return PBMsgInfo;
		}
		
		public int win_percent
		{
			get
			{
				// Reads 0 when no percent was ever assigned.
				return _win_percent== null? (int)0 : _win_percent.Value;
			}
			set
			{
				_win_percent = value;
			}
		}
		public List<string> arr_nick
		{
			get
			{
				return _arr_nick;
			}
			set
			{
				_arr_nick = value;
			}
		}
		public int my_guess_num
		{
			get
			{
				return _my_guess_num== null? (int)0 : _my_guess_num.Value;
			}
			set
			{
				_my_guess_num = value;
			}
		}
		public int my_percent
		{
			get
			{
				return _my_percent== null? (int)0 : _my_percent.Value;
			}
			set
			{
				_my_percent = value;
			}
		}
	}
	/// <summary>
	/// Another field-less message whose schema holds only its name, package and type.
	/// </summary>
	public class C2B_WORLDCUP_FINAL_GUESS_LIST : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2B_WORLDCUP_FINAL_GUESS_LIST()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_FINAL_GUESS_LIST);
				gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_FINAL_GUESS_LIST";
				gs_PBMsgInfo.strPkgName = "PackWorldCup";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			CPBMessageInfo PBMsgInfo = gs_PBMsgInfo;
			return PBMsgInfo;
		}
	}
}
