/*
 * Describes a team member message with ten numbered fields: strings, uint and int scalars, and one
 * nested PackTeam.appear_base value. GetPBMsgInfo builds the static descriptor on the first call
 * and caches it, fetching appear_base's descriptor before adding field 6. Most scalar getters
 * unwrap a nullable backing field and throw while it is unset. is_cpt and dashi_lv instead hand
 * back int?, so callers can test HasValue.
 */
using UnityEngine;
using PBBase;
using PackTeam;

namespace PackBestTeam
{
	public  class team_member : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		string _nick;
		/// <summary>
		/// fc and level are uint, and fields 2 and 3 register typeof(uint) to match. Their getters
		/// throw InvalidOperationException while unset.
		/// </summary>
		uint? _fc;
		uint? _level;
		int? _vip;
		string _unique_key;
		/// <summary>
		/// A reference to a PackTeam type; appear_base_data stays null until assigned.
		/// </summary>
		PackTeam.appear_base _appear_base_data;
		int? _times;
		/// <summary>
		/// Unlike the other ints, is_cpt and dashi_lv are exposed as int?, so a missing value reads
		/// as null rather than throwing.
		/// </summary>
		int? _is_cpt;
		int? _score;
		int? _dashi_lv;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public team_member() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt (); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built once: the static is assigned before the fields are added, and every later call
			// returns the cached descriptor.
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo ();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (26602);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28026);
				gs_PBMsgInfo.tpCreateMsg = typeof(team_member);
				// Numbers 1 to 10 follow the backing-field order: nick, fc, level, vip,
				// unique_key, appear_base_data, times, is_cpt, score, dashi_lv.
				CPBFieldInfo tmpFldInfo = new CPBFieldInfo (1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (18962), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28052), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (13566), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (14076), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (22198), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				// The fourth flag is true on fields 6, 8 and 10 only. These are exactly the
				// non-string fields whose getters return the stored value unchanged instead of
				// calling .Value.
				tmpFldInfo = new CPBFieldInfo (6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28060), false, true, PackTeam.appear_base.GetPBMsgInfo (), typeof(PackTeam.appear_base), 21, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28096), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				// Field 8 is is_cpt, which is read through the int? property.
				tmpFldInfo = new CPBFieldInfo (8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28110), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (15020), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				// Field 10 is dashi_lv, the other int? property, and it ends the numbering before
				// AddFldInfoFinished.
				tmpFldInfo = new CPBFieldInfo (10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28126), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished ();
			}
			return gs_PBMsgInfo;
		}
		public string nick {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _nick; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _nick = value; }
		}
		public uint fc {
			// Example: a fresh team_member throws on fc; after fc = 1200u it returns 1200u.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _fc.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _fc = value; }
		}
		public uint level {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _level.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _level = value; }
		}
		public int vip {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _vip.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _vip = value; }
		}
		public string unique_key {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _unique_key; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _unique_key = value; }
		}
		public PackTeam.appear_base appear_base_data {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _appear_base_data; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _appear_base_data = value; }
		}
		public int times {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _times.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _times = value; }
		}
		/// <summary>
		/// Returns the nullable itself, which is null until assigned, so check HasValue before
		/// using the number.
		/// </summary>
		public int? is_cpt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _is_cpt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _is_cpt = value; }
		}
		/// <summary>
		/// score unwraps with .Value like times and vip, so it throws while unset.
		/// </summary>
		public int score {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _score.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _score = value; }
		}
		/// <summary>
		/// Same pass-through as is_cpt: dashi_lv yields null until set.
		/// </summary>
		public int? dashi_lv {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _dashi_lv; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _dashi_lv = value; }
		}
	}
}
