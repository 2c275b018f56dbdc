/*
 * Defines message classes for the PackLaba package in a form the PBBase library can describe and
 * fill. Each class implements IPBData and has a static GetPBMsgInfo. On its first call,
 * GetPBMsgInfo builds and caches a CPBMessageInfo holding the package name, the message name, the
 * class type to create and one CPBFieldInfo per field. Each field entry gives the field's number,
 * name, value type and data kind. Int fields sit in Nullable<int> backing fields, so a field never
 * set differs from one set to zero. Message-typed fields point at the nested type's own
 * GetPBMsgInfo, so building M2C_LABA_PUSH's metadata also builds the metadata of pattern and
 * M2C_LABA_GET_INFO.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackLaba
{
	/// <summary>
	/// Holds four int32 fields, numbered 1 to 4 in its metadata; M2C_LABA_PUSH carries a list of
	/// these in its patterns field.
	/// </summary>
	public class pattern : PBBase.IPBData
	{
		/// <summary>
		/// Metadata cache shared by all pattern instances; it stays null until the first
		/// GetPBMsgInfo call fills it, and that same object is returned afterwards.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Has no value until the id setter runs; the id getter reads .Value, so reading id before
		/// it is set throws InvalidOperationException instead of returning 0.
		/// </summary>
		private System.Nullable<int> _id;

		private System.Nullable<int> _num;

		private System.Nullable<int> _score;

		private System.Nullable<int> _card_id;

		/// <summary>
		/// Leaves every field unset, since nothing is defaulted, so each property must be assigned
		/// before its getter is used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public pattern()
		{}
		
		
		/// <summary>
		/// Builds the field table once, because the null check makes later calls skip construction
		/// and return the cached object. Fields are registered in number order, 1 to 4, each as an
		/// int32 with null nested info, and AddFldInfoFinished is called only after the last
		/// AddFldInfo.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLaba";
				gs_PBMsgInfo.strMsgName = "pattern";
				// Records the concrete class type, which gives PBBase a type to instantiate when
				// it creates this message.
				gs_PBMsgInfo.tpCreateMsg = typeof(pattern);
				
				PBBase.CPBFieldInfo stFieldInfo = null;
				// Arguments are field number 1, field name "id", two false flags, no nested
				// message info, CLR type int and data kind PBDT_INT32; num, score and card_id
				// repeat this shape with numbers 2, 3 and 4.
				stFieldInfo = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(2, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(3, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(4, "card_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Field definition of id.
		/// </summary>
		public int id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._id.Value; }
			// Wrapping the value marks the field as set even when the value is 0, and no member
			// here clears it again.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._id = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of num.
		/// </summary>
		public int num
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._num.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._num = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of score.
		/// </summary>
		public int score
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._score.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._score = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of card_id.
		/// </summary>
		public int card_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._card_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._card_id = new System.Nullable<int>(value); }
		}
	}
}

namespace PackLaba
{
	/// <summary>
	/// Groups multi, a nested M2C_LABA_GET_INFO, a list of pattern messages, score and
	/// high_score_reward_id, with field numbers 1 to 5.
	/// </summary>
	public class M2C_LABA_PUSH : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private System.Nullable<int> _multi;

		/// <summary>
		/// As a reference-typed field, unset means null, and the laba getter returns that null
		/// rather than throwing as the int properties do.
		/// </summary>
		private M2C_LABA_GET_INFO _laba;

		/// <summary>
		/// Null until assigned; the patterns setter stores the caller's list reference as is, so
		/// later changes to that list show through this property.
		/// </summary>
		private System.Collections.Generic.List<pattern> _patterns;

		private System.Nullable<int> _score;

		private System.Nullable<int> _high_score_reward_id;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_LABA_PUSH()
		{}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Same one-time build as in pattern; nested metadata is fetched while this table is
			// being filled.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLaba";
				gs_PBMsgInfo.strMsgName = "M2C_LABA_PUSH";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_PUSH);
				
				PBBase.CPBFieldInfo stFieldInfo = null;
				stFieldInfo = new PBBase.CPBFieldInfo(1, "multi", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				// Field 2 is message-typed: passing M2C_LABA_GET_INFO.GetPBMsgInfo() as nested
				// info builds or fetches that class's cached metadata before this table is
				// finished, and the data kind is PBDT_MESSAGE.
				stFieldInfo = new PBBase.CPBFieldInfo(2, "laba", false, false, M2C_LABA_GET_INFO.GetPBMsgInfo(), typeof(M2C_LABA_GET_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				// Field 3 is the only field in this class that passes true for both flags, and its
				// CLR type is List<pattern> rather than pattern; its data kind is still
				// PBDT_MESSAGE, with pattern's metadata as nested info.
				stFieldInfo = new PBBase.CPBFieldInfo(3, "patterns", true, true, pattern.GetPBMsgInfo(), typeof(System.Collections.Generic.List<pattern>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(4, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(5, "high_score_reward_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				
				// Called after all five fields are added, keeping the same build order as every
				// other class here.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Field definition of multi.
		/// </summary>
		public int multi
		{
			// Reading multi before it has been set throws InvalidOperationException, as with every
			// int property in these classes.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._multi.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._multi = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of laba.
		/// </summary>
		public M2C_LABA_GET_INFO laba
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._laba; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._laba = value; }
		}
		
		/// <summary>
		/// Field definition of patterns.
		/// </summary>
		public System.Collections.Generic.List<pattern> patterns
		{
			// Returns null when no list has been assigned, so code that iterates patterns has to
			// allow for that.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._patterns; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._patterns = value; }
		}
		
		/// <summary>
		/// Field definition of score.
		/// </summary>
		public int score
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._score.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._score = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of high_score_reward_id.
		/// </summary>
		public int high_score_reward_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._high_score_reward_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._high_score_reward_id = new System.Nullable<int>(value); }
		}
	}
}

namespace PackLaba
{
	/// <summary>
	/// Carries a single int32 field, color, numbered 1.
	/// </summary>
	public class C2M_LABA_BONUS_PLAY : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private System.Nullable<int> _color;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_LABA_BONUS_PLAY()
		{}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLaba";
				gs_PBMsgInfo.strMsgName = "C2M_LABA_BONUS_PLAY";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LABA_BONUS_PLAY);
				
				PBBase.CPBFieldInfo stFieldInfo = null;
				// A single field entry, built the same way as pattern's int fields.
				stFieldInfo = new PBBase.CPBFieldInfo(1, "color", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Field definition of color.
		/// </summary>
		public int color
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._color.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._color = new System.Nullable<int>(value); }
		}
	}
}

namespace PackLaba
{
	/// <summary>
	/// Uses the field names laba, score and high_score_reward_id from M2C_LABA_PUSH but numbers
	/// them differently, with laba at 3 and score at 4, so field numbers must come from each
	/// class's own table.
	/// </summary>
	public class M2C_LABA_BONUS_PLAY : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Like every Nullable&lt;int&gt; field here, this one stays unset until its setter runs.
		/// </summary>
		private System.Nullable<int> _color;

		private System.Nullable<int> _result_pos;

		private M2C_LABA_GET_INFO _laba;

		private System.Nullable<int> _score;

		private System.Nullable<int> _high_score_reward_id;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_LABA_BONUS_PLAY()
		{}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLaba";
				gs_PBMsgInfo.strMsgName = "M2C_LABA_BONUS_PLAY";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_BONUS_PLAY);
				
				PBBase.CPBFieldInfo stFieldInfo = null;
				stFieldInfo = new PBBase.CPBFieldInfo(1, "color", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(2, "result_pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				// As in the push message, nested info comes from M2C_LABA_GET_INFO.GetPBMsgInfo(),
				// so both classes end up referring to the same cached M2C_LABA_GET_INFO metadata
				// object.
				stFieldInfo = new PBBase.CPBFieldInfo(3, "laba", false, false, M2C_LABA_GET_INFO.GetPBMsgInfo(), typeof(M2C_LABA_GET_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(4, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				stFieldInfo = new PBBase.CPBFieldInfo(5, "high_score_reward_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Field definition of color.
		/// </summary>
		public int color
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._color.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._color = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of result_pos.
		/// </summary>
		public int result_pos
		{
			// Throws InvalidOperationException if result_pos was never assigned, since the backing
			// field then has no value.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._result_pos.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._result_pos = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of laba.
		/// </summary>
		public M2C_LABA_GET_INFO laba
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._laba; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._laba = value; }
		}
		
		/// <summary>
		/// Field definition of score.
		/// </summary>
		public int score
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._score.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._score = new System.Nullable<int>(value); }
		}
		
		/// <summary>
		/// Field definition of high_score_reward_id.
		/// </summary>
		public int high_score_reward_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._high_score_reward_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._high_score_reward_id = new System.Nullable<int>(value); }
		}
	}
}

namespace PackLaba
{
	/// <summary>
	/// Has no fields, so its message name and type are all it carries.
	/// </summary>
	public class C2M_LABA_AUTO_PLAY : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_LABA_AUTO_PLAY()
		{}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLaba";
				gs_PBMsgInfo.strMsgName = "C2M_LABA_AUTO_PLAY";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LABA_AUTO_PLAY);
				
				// With no fields to add, AddFldInfoFinished follows straight after the header
				// values are set, keeping the same build sequence as the other classes.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
	}
}
