/*
 * Declares message classes in two packages that describe their own layout to the PBBase message
 * system. Each class keeps one static CPBMessageInfo, built on the first call to GetPBMsgInfo.
 * That call records the package name, the message name, the type to instantiate and one
 * CPBFieldInfo per field in ascending field number, then calls AddFldInfoFinished. Values sit in
 * private backing fields behind public properties. Scalar backing fields are nullable, so a field
 * starts with no value rather than zero. A list field of another message type passes that type's
 * own GetPBMsgInfo result, so building the outer description builds the nested one first.
 */
using System.Collections.Generic;


namespace PackGangWar
{
#region PROTO_DECLARE


	//PROTO_BCS_BEGIN
	public class PKM2C_GANGWAR_GAME_INVADE : PBBase.IPBData
	{
		/// <summary>
		/// Cached description shared by every instance of this class; it stays null until
		/// GetPBMsgInfo first runs.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Builds the description once and returns the same object on later calls, so callers can
		/// call it repeatedly without re-registering fields.
		/// </summary>
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				// The cache is assigned before any field is added, so the null check passes on
				// later calls even while fields are still being registered in this block.
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackGangWar";
				gs_PBMsgInfo.strMsgName = "PKM2C_GANGWAR_GAME_INVADE";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GANGWAR_GAME_INVADE);


				PBBase.CPBFieldInfo fldinfo;

				// Fields are registered in order 1 to 5. In this document the numeric code after
				// the CLR type is paired consistently: int with 12, bool with 17, string with 20,
				// uint with 16 and List with 21.
				fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94724), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94746), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68770), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80784), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				// For a list of messages, the element type's own description is passed in; calling
				// monster_info.GetPBMsgInfo here also builds that cache if it is still empty.
				fldinfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60246), true, true, monster_info.GetPBMsgInfo(), typeof(List<monster_info>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);
				// Closes registration once the last field is added, so any new field must be added
				// above this call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Nullable backing field: it holds null until the setter runs, even though the public
		/// property exposes a plain int.
		/// </summary>
		private int? _cur_phase;
		public int cur_phase
		{
			get
			{
				// Reading .Value on an unset nullable throws InvalidOperationException, so this
				// getter needs the field to be assigned first, either by the setter or by filling
				// the message.
				return this._cur_phase.Value;
			}
			set
			{
				this._cur_phase = value;
			}
		}

		private int? _phase_total;
		public int phase_total
		{
			get
			{
				return this._phase_total.Value;
			}
			set
			{
				this._phase_total = value;
			}
		}

		private int? _cur_score;
		public int cur_score
		{
			get
			{
				return this._cur_score.Value;
			}
			set
			{
				this._cur_score = value;
			}
		}

		private int? _total_score;
		public int total_score
		{
			get
			{
				return this._total_score.Value;
			}
			set
			{
				this._total_score = value;
			}
		}

		/// <summary>
		/// The list reference is stored as given and is null until assigned; the getter returns
		/// that same instance, so changes made to it show up in the message.
		/// </summary>
		private List<monster_info> _monsters;
		public List<monster_info> monsters
		{
			get
			{
				return this._monsters;
			}
			set
			{
				this._monsters = value;
			}
		}


		/// <summary>
		/// NoInlining keeps this constructor a separate call rather than merging it into its
		/// callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PKM2C_GANGWAR_GAME_INVADE()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		
	}

	//PROTO_BCS_END
#pragma warning restore 414
	//PROTO_BCS_BEGIN
	public class B2C_GANGWAR_REWARD : PBBase.IPBData
	{
		/// <summary>
		/// A separate static cache from the previous class, because each generic-free class holds
		/// its own static field.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackGangWar";
				gs_PBMsgInfo.strMsgName = "B2C_GANGWAR_REWARD";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANGWAR_REWARD);


				PBBase.CPBFieldInfo fldinfo;

				// Field 1 is a list whose element description comes from PackRedGodd.EquipIdNum,
				// another package, so that type's cache is built as a side effect.
				fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720), true, true, PackRedGodd.EquipIdNum.GetPBMsgInfo(), typeof(List<PackRedGodd.EquipIdNum>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				// Fields 2 and 3 are bools and fields 4 to 7 are ints, registered with the same
				// argument pattern as the scalar ints above.
				fldinfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94812), false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94832), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94866), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94896), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		private List<PackRedGodd.EquipIdNum> _equips;
		public List<PackRedGodd.EquipIdNum> equips
		{
			get
			{
				return this._equips;
			}
			set
			{
				this._equips = value;
			}
		}

		/// <summary>
		/// Like the int fields, this bool throws on read until it has been set.
		/// </summary>
		private bool? _has_boss;
		public bool has_boss
		{
			get
			{
				return this._has_boss.Value;
			}
			set
			{
				this._has_boss = value;
			}
		}

		private bool? _is_win;
		public bool is_win
		{
			get
			{
				return this._is_win.Value;
			}
			set
			{
				this._is_win = value;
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

		private int? _added_war_score;
		public int added_war_score
		{
			get
			{
				return this._added_war_score.Value;
			}
			set
			{
				this._added_war_score = value;
			}
		}

		private int? _cur_war_score;
		public int cur_war_score
		{
			get
			{
				return this._cur_war_score.Value;
			}
			set
			{
				this._cur_war_score = value;
			}
		}

		private int? _total_war_score;
		public int total_war_score
		{
			get
			{
				return this._total_war_score.Value;
			}
			set
			{
				this._total_war_score = value;
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_GANGWAR_REWARD()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		
	}

	//PROTO_BCS_END
#pragma warning restore 414

#endregion

}

namespace PackGangWarBoss
{
#region PROTO_DECLARE


	//PROTO_BCS_BEGIN
	public class gang_boss_info : PBBase.IPBData
	{
		/// <summary>
		/// Cache for the PackGangWarBoss package; strPkgName below differs from the classes above,
		/// so the same message name in another package would not collide.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
				gs_PBMsgInfo.strMsgName = "gang_boss_info";
				gs_PBMsgInfo.tpCreateMsg = typeof(gang_boss_info);


				PBBase.CPBFieldInfo fldinfo;

				// String fields need no nullable wrapper, because an unset string is already null
				// and its getter returns null instead of throwing.
				fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18822), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94996), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(95020), false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				// Fields 4 to 6 pass true as the fourth argument, and the matching properties
				// below are exposed as nullable types.
				fldinfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90404), false, true, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(95044), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);

				fldinfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, true, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(fldinfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Returns null until assigned, with no exception.
		/// </summary>
		private string _killer_nick;
		public string killer_nick
		{
			get
			{
				return this._killer_nick;
			}
			set
			{
				this._killer_nick = value;
			}
		}

		private string _toper_nick;
		public string toper_nick
		{
			get
			{
				return this._toper_nick;
			}
			set
			{
				this._toper_nick = value;
			}
		}

		private bool? _is_created;
		public bool is_created
		{
			get
			{
				return this._is_created.Value;
			}
			set
			{
				this._is_created = value;
			}
		}

		/// <summary>
		/// Unlike is_created, this property exposes the nullable itself, so a reader gets null for
		/// an unset value and must test HasValue before using it.
		/// </summary>
		private uint? _boss_id;
		public uint? boss_id
		{
			get
			{
				return this._boss_id;
			}
			set
			{
				this._boss_id = value;
			}
		}

		private int? _boss_type;
		public int? boss_type
		{
			get
			{
				return this._boss_type;
			}
			set
			{
				this._boss_type = value;
			}
		}

		/// <summary>
		/// Same nullable pattern as boss_id; an unset end_time reads as null rather than zero.
		/// </summary>
		private uint? _end_time;
		public uint? end_time
		{
			get
			{
				return this._end_time;
			}
			set
			{
				this._end_time = value;
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public gang_boss_info()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		
	}

	//PROTO_BCS_END
#pragma warning restore 414
	//PROTO_BCS_BEGIN
	public class C2B_GANGWAR_BOSS_GET_INFO : PBBase.IPBData
	{
		/// <summary>
		/// This message registers no fields, but it still has its own cache and message name so it
		/// can be created by type.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
				gs_PBMsgInfo.strMsgName = "C2B_GANGWAR_BOSS_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANGWAR_BOSS_GET_INFO);


				// AddFldInfoFinished is still called with no fields added, so this description is
				// finished the same way as the others.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_GANGWAR_BOSS_GET_INFO()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		
	}

	//PROTO_BCS_END
#pragma warning restore 414

#endregion

}
