/*
 * Four message classes, each implementing PBBase.IPBData, that describe their own field layout
 * through a PBBase.CPBMessageInfo built lazily and cached in a static. On its first call, each
 * GetPBMsgInfo sets the package name, the message name and the type to create. It then adds one
 * CPBFieldInfo per property, numbered from 1 in the order the properties are declared, and ends
 * with AddFldInfoFinished. Nested messages are linked by calling the child class's GetPBMsgInfo,
 * so bonus_info pulls in bonus_pos, and M2C_LABA_GET_INFO pulls in scroll, bonus_info and
 * roulette_info. Scalar properties keep their values in Nullable backing fields, so reading one
 * that was never set throws, while list and message properties return null when unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace PackLaba
{
	/// <summary>
	/// Three int fields, pos, multi and color, numbered 1 to 3. It serves as the element type of
	/// bonus_info.bonus_rullete.
	/// </summary>
	public class bonus_pos : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bonus_pos() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

		/// <summary>
		/// Metadata shared by every instance. It stays null until the first GetPBMsgInfo call, and
		/// after that the same object is returned each time.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fldInfo;
			// Only the first call fills the metadata; later calls skip this block and return the
			// cached object unchanged.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// Every class in this file passes the same argument, 116062, for the package name,
				// while the message-name argument differs per class.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116244);
				// Records bonus_pos as the type that tpCreateMsg names for this message.
				gs_PBMsgInfo.tpCreateMsg = typeof(bonus_pos);
				// Arguments in order: field number, field name, two bools, nested message info,
				// CLR type, a numeric code, and two more bools. For a plain int field, the first
				// two bools are false, the nested info is null and the code is 12, as in the next
				// two fields.
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116266), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116280), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Called once, after the last AddFldInfo, so a new field has to be added above
				// this line for it to come before the finish call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Null until the pos setter runs; the getter depends on that state.
		/// </summary>
		private System.Nullable<int> _pos;

		public int pos {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading .Value on an empty Nullable throws InvalidOperationException, so getting
				// pos before it was set fails instead of returning 0.
				return this._pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Wrapping the value means that even 0 leaves the field holding a value, which the
				// getter then returns.
				this._pos = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _multi;

		public int multi {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._multi.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._multi = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _color;

		public int color {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._color.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._color = new System.Nullable<int>(value);
			}
		}
	}
	/// <summary>
	/// Five fields: now_multi, times, the bonus_pos list bonus_rullete, now_pos and score, numbered
	/// 1 to 5 in that order.
	/// </summary>
	public class bonus_info : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bonus_info() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116294);
				gs_PBMsgInfo.tpCreateMsg = typeof(bonus_info);
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116318), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28096), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// The list field passes true, true, the child's metadata, List<bonus_pos> and code
				// 21. Calling bonus_pos.GetPBMsgInfo here also builds and caches bonus_pos
				// metadata on first use, so both classes share that one object.
				fldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116340), true, true, bonus_pos.GetPBMsgInfo(), typeof(System.Collections.Generic.List<bonus_pos>),
					21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116370), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private System.Nullable<int> _now_multi;

		public int now_multi {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._now_multi.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._now_multi = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _times;

		public int times {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._times.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._times = new System.Nullable<int>(value);
			}
		}

		/// <summary>
		/// The list reference is stored and returned as given. If it was never set, the getter
		/// returns null without throwing, unlike the int properties.
		/// </summary>
		private System.Collections.Generic.List<bonus_pos> _bonus_rullete;

		public System.Collections.Generic.List<bonus_pos> bonus_rullete {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._bonus_rullete;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._bonus_rullete = value;
			}
		}

		private System.Nullable<int> _now_pos;

		public int now_pos {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._now_pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._now_pos = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _score;

		public int score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._score.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._score = new System.Nullable<int>(value);
			}
		}
	}
	/// <summary>
	/// Eleven fields: a list of scroll, ints, two nested single messages (bonus_info and
	/// roulette_info) and one long, numbered to match the property order below.
	/// </summary>
	public class M2C_LABA_GET_INFO : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_LABA_GET_INFO() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116388);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_GET_INFO);
				// Same list pattern as bonus_rullete: true, true, the element's metadata from
				// scroll.GetPBMsgInfo, List<scroll> and code 21.
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116426), true, true, scroll.GetPBMsgInfo(),
						typeof(System.Collections.Generic.List<scroll>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116444), false, false, null, typeof(int),
						12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116466), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116486), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// A single nested message differs from a list only in its first bool, false here,
				// and keeps the second bool true and code 21. The nested bonus_info metadata, with
				// its own bonus_pos list, is built here if not yet cached.
				fldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116510), false, true, bonus_info.GetPBMsgInfo(), typeof(bonus_info),
					21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// The only long field in this file, passing typeof(long) and code 13 instead of
				// the int pair; it matches total_score.
				fldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80784), false, false, null, typeof(long),
						13, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Field 7 passes the same name argument, 15020, as bonus_info field 5, and both
				// are the score property of their class.
				fldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int),
						12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116524), false, false, null, typeof(int),
						12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Same nested single-message pattern as field 5, with roulette_info's cached
				// metadata.
				fldInfo = new PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116544), false, true, roulette_info.GetPBMsgInfo(), typeof(roulette_info),
						21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Field 10 reuses the name argument 116266 from bonus_pos field 2 and
				// C2M_LABA_PUSH field 1, and each of them is the multi property in its class.
				fldInfo = new PBBase.CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116266), false, false, null, typeof(int),
						12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116564), false, false, null, typeof(int),
						12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Null until assigned, and the getter does not create an empty list.
		/// </summary>
		private System.Collections.Generic.List<scroll> _scrolls;

		public System.Collections.Generic.List<scroll> scrolls {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._scrolls;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._scrolls = value;
			}
		}

		private System.Nullable<int> _store_num;

		public int store_num {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._store_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._store_num = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _auto_num;

		public int auto_num {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._auto_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._auto_num = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _high_score;

		public int high_score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._high_score.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._high_score = new System.Nullable<int>(value);
			}
		}

		private bonus_info _bonus;

		public bonus_info bonus {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._bonus;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._bonus = value;
			}
		}

		/// <summary>
		/// A long backing field under the same rule: total_score throws if it is read before being
		/// set.
		/// </summary>
		private System.Nullable<long> _total_score;

		public long total_score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._total_score.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._total_score = new System.Nullable<long>(value);
			}
		}

		private System.Nullable<int> _score;

		public int score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._score.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._score = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _bx_score;

		public int bx_score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._bx_score.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._bx_score = new System.Nullable<int>(value);
			}
		}

		/// <summary>
		/// Returns null when no roulette_info was assigned, so callers need to check before reading
		/// its members.
		/// </summary>
		private roulette_info _roulette;

		public roulette_info roulette {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._roulette;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._roulette = value;
			}
		}

		private System.Nullable<int> _multi;

		public int multi {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._multi.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._multi = new System.Nullable<int>(value);
			}
		}

		private System.Nullable<int> _last_score;

		public int last_score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._last_score.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._last_score = new System.Nullable<int>(value);
			}
		}
	}
	/// <summary>
	/// A one-field message holding only multi, as field 1.
	/// </summary>
	public class C2M_LABA_PUSH : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_LABA_PUSH() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116588);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LABA_PUSH);
				// The only field, so the metadata holds field 1 alone when AddFldInfoFinished
				// runs.
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116266), false, false, null, typeof(int),
					12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Reading multi before any assignment throws, because the Nullable is still empty.
		/// </summary>
		private System.Nullable<int> _multi;

		public int multi {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._multi.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._multi = new System.Nullable<int>(value);
			}
		}
	}
}
