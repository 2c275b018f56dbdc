/*
 * Defines message classes for the PackFacebook package. Each class pairs data properties with a
 * description of its fields, built on first use by GetPBMsgInfo: package name, message name, the
 * type to instantiate and numbered field entries. Values are kept in nullable or reference backing
 * fields, so an unset field differs from a set one, and reading an unset value-typed field throws.
 * Each class caches its description in its own static field, so every later call returns that same
 * object. fb_friend embeds the descriptions of facebook_info and facebook_ch, so building its
 * description first builds those two.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackFacebook
{
	/// <summary>
	/// Message with a single field, player_id, which has field number 1 in its description.
	/// </summary>
	public class C2B_FACEBOOK_ADD_GAME_FRIEND : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_FACEBOOK_ADD_GAME_FRIEND()
		{
		}

		/// <summary>
		/// If the cache is null, this creates the description, sets the names and the type, adds
		/// each field entry and then calls AddFldInfoFinished. Calls after that skip the block and
		/// return the cached instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo == null)
			{
				PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.strPkgName = "PackFacebook";
				PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.strMsgName = "C2B_FACEBOOK_ADD_GAME_FRIEND";
				PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND);
				// Arguments are the field number 1, the field name, two false flags, a null nested
				// description because uint is not a message class, the property type, the code 16
				// that every uint field in this file uses, and two more false flags.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "player_id", false, false, null, typeof(uint), 16, false, false);
				PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Comes after the last AddFldInfo, so the description is complete before the first
				// return.
				PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackFacebook.C2B_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo;
		}

		public uint player_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if player_id was never assigned, because
				// _player_id is still null. An explicitly assigned 0 is returned as normal.
				return _player_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_player_id = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Nullable, so that "never set" (null) stays distinct from a real value of 0.
		/// </summary>
		private uint? _player_id;
	}
	/// <summary>
	/// Same layout as C2B_FACEBOOK_ADD_GAME_FRIEND; only strMsgName and tpCreateMsg differ. Because
	/// it is a separate type, it has its own gs_PBMsgInfo cache.
	/// </summary>
	public class B2C_FACEBOOK_ADD_GAME_FRIEND : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FACEBOOK_ADD_GAME_FRIEND()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo == null)
			{
				PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.strPkgName = "PackFacebook";
				PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_ADD_GAME_FRIEND";
				PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND);
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "player_id", false, false, null, typeof(uint), 16, false, false);
				PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackFacebook.B2C_FACEBOOK_ADD_GAME_FRIEND.gs_PBMsgInfo;
		}

		public uint player_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like the C2B getter, this throws when player_id has not been assigned.
				return _player_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_player_id = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private uint? _player_id;
	}
	/// <summary>
	/// Message with four fields: level, nick, prof and id.
	/// </summary>
	public class facebook_ch : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public facebook_ch()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackFacebook.facebook_ch.gs_PBMsgInfo == null)
			{
				PackFacebook.facebook_ch.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackFacebook.facebook_ch.gs_PBMsgInfo.strPkgName = "PackFacebook";
				PackFacebook.facebook_ch.gs_PBMsgInfo.strMsgName = "facebook_ch";
				PackFacebook.facebook_ch.gs_PBMsgInfo.tpCreateMsg = typeof(PackFacebook.facebook_ch);
				// Entries are added in number order level(1), nick(2), prof(3), id(4), which is
				// not the order the properties are declared in. The entry's number and name, not
				// where the property sits, tie it to its property.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof(int), 12, false, false);
				PackFacebook.facebook_ch.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The only string field in the file uses code 20. Like every non-message field
				// here, it passes a null nested description.
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false);
				PackFacebook.facebook_ch.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, "prof", false, false, null, typeof(int), 12, false, false);
				PackFacebook.facebook_ch.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(4, "id", false, false, null, typeof(int), 12, false, false);
				PackFacebook.facebook_ch.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				PackFacebook.facebook_ch.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackFacebook.facebook_ch.gs_PBMsgInfo;
		}

		public int level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _level.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_level = value;
			}
		}

		public string nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// nick is a reference field, so it returns null when unset instead of throwing.
				return _nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_nick = value;
			}
		}

		public int id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like level and prof, this throws InvalidOperationException when id was never
				// set.
				return _id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_id = value;
			}
		}

		public int prof
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _prof.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_prof = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _level;

		private string _nick;

		private int? _id;

		private int? _prof;
	}
	/// <summary>
	/// Message that combines a player_id with two nested messages, facebook_info and facebook_ch.
	/// </summary>
	public class fb_friend : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public fb_friend()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackFacebook.fb_friend.gs_PBMsgInfo == null)
			{
				PackFacebook.fb_friend.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackFacebook.fb_friend.gs_PBMsgInfo.strPkgName = "PackFacebook";
				PackFacebook.fb_friend.gs_PBMsgInfo.strMsgName = "fb_friend";
				PackFacebook.fb_friend.gs_PBMsgInfo.tpCreateMsg = typeof(PackFacebook.fb_friend);
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "player_id", false, false, null, typeof(uint), 16, false, false);
				PackFacebook.fb_friend.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// A field holding a message passes that class's own description and code 21.
				// Calling facebook_info.GetPBMsgInfo here builds that class's cache if it has not
				// been built yet.
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, "fb_info", false, false, PackFacebook.facebook_info.GetPBMsgInfo(), typeof(PackFacebook.facebook_info), 21, false, false);
				PackFacebook.fb_friend.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// In the same way, the first fb_friend.GetPBMsgInfo call also builds the
				// facebook_ch description through its own lazy path. Any later call returns that
				// cached instance.
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, "fb_ch", false, false, PackFacebook.facebook_ch.GetPBMsgInfo(), typeof(PackFacebook.facebook_ch), 21, false, false);
				PackFacebook.fb_friend.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				PackFacebook.fb_friend.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackFacebook.fb_friend.gs_PBMsgInfo;
		}

		public uint player_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _player_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_player_id = value;
			}
		}

		public facebook_info fb_info
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null when fb_info was never assigned; reading it never creates an
				// object.
				return _fb_info;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_fb_info = value;
			}
		}

		public facebook_ch fb_ch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Also null until it is assigned, so callers must check before reading nested
				// values.
				return _fb_ch;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_fb_ch = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private uint? _player_id;

		private facebook_info _fb_info;

		private facebook_ch _fb_ch;
	}
	/// <summary>
	/// Message holding two lists of uint ids and four scalar counters.
	/// </summary>
	public class donate_info : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public donate_info()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackFacebook.donate_info.gs_PBMsgInfo == null)
			{
				PackFacebook.donate_info.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackFacebook.donate_info.gs_PBMsgInfo.strPkgName = "PackFacebook";
				PackFacebook.donate_info.gs_PBMsgInfo.strMsgName = "donate_info";
				PackFacebook.donate_info.gs_PBMsgInfo.tpCreateMsg = typeof(PackFacebook.donate_info);
				// Both list fields pass true for the first two flags, whereas every scalar entry
				// passes false. Their element code 16 matches the single uint fields.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "send_pids", true, true, null, typeof(List<uint>), 16, false, false);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, "recv_pids", true, true, null, typeof(List<uint>), 16, false, false);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Entries 3 to 6 are added as last_donate, has_fetch_num, endurance, max_num,
				// which differs from the order the properties are declared in.
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, "last_donate", false, false, null, typeof(uint), 16, false, false);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(4, "has_fetch_num", false, false, null, typeof(int), 12, false, false);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(5, "endurance", false, false, null, typeof(int), 12, false, false);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(6, "max_num", false, false, null, typeof(int), 12, false, false);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				PackFacebook.donate_info.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackFacebook.donate_info.gs_PBMsgInfo;
		}

		public List<uint> send_pids
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored list reference itself, which is null until assigned. Changing
				// the returned list changes this message's contents.
				return _send_pids;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_send_pids = value;
			}
		}

		public List<uint> recv_pids
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _recv_pids;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_recv_pids = value;
			}
		}

		public uint last_donate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException when last_donate was never set; the same holds
				// for endurance, max_num and has_fetch_num.
				return _last_donate.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_last_donate = value;
			}
		}

		public int endurance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _endurance.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_endurance = value;
			}
		}

		public int max_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _max_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_max_num = value;
			}
		}

		public int has_fetch_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _has_fetch_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_has_fetch_num = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Starts as null; no empty list is created by the constructor or the getter.
		/// </summary>
		private List<uint> _send_pids;

		private List<uint> _recv_pids;

		private uint? _last_donate;

		private int? _endurance;

		private int? _max_num;

		/// <summary>
		/// Declared last but has field number 4 in the description.
		/// </summary>
		private int? _has_fetch_num;
	}
}
