/*
 * Holds one Gene record for the PBBase message layer: fifteen values and a static CPBMessageInfo
 * that lists their field numbers, types and repeated/optional flags. GetPBMsgInfo builds that
 * description on its first call, stores it in gs_PBMsgInfo and returns the stored object after
 * that. Genes.GetPBMsgInfo calls this method to describe its list of Gene entries. Fields 9 and 10
 * embed the xilian_effects description, so building Gene's description also asks for that type's.
 * Required scalars sit in int? backing fields and are read through .Value, while optional scalars
 * and lists are returned as stored, with null meaning not set.
 */
using mVjiDBJbRPt2wl7USA;
using System;
using System.Collections.Generic;
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackGene
{
	public class Gene : PBBase.IPBData
	{
		/// <summary>
		/// 分包类名
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// The constructor assigns none of the backing fields itself, so a new Gene starts with
		/// every int?, bool? and List field null until something sets it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Gene() : base()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		/// <summary>
		/// 获取PBBase协议定义信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call enters this block; later calls skip to the return and get the
			// same stored description.
			if (gs_PBMsgInfo == null)
			{
				PBBase.CPBFieldInfo field_info = null;
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// The package name uses lookup argument 96302, the same argument GeneUnit and
				// Genes pass here.
				gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96302);
				gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96392);
				// Records Gene as the type tied to this description.
				gs_PBMsgInfo.tpCreateMsg = typeof(Gene);

				// Each entry passes the field number, a name from the string lookup, the repeated
				// and optional flags, an embedded description or null, the CLR type and a
				// descriptor_type code. In this method, 12 goes with every int and List<int>
				// field, 17 with the one bool and 21 with the two message lists.
				field_info = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					13122),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96404),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					22804),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Field 4 is the only repeated scalar. It is flagged repeated and optional with
				// List<int> as its type, although the jjs property comment says required = true.
				field_info = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96422),
					/* is_repeated= */true, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(List<int>), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					44324),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					36814),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					13566),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Numbering jumps from 7 to 9, and no field 8 is registered. Fields 9 and 10 both
				// call xilian_effects.GetPBMsgInfo() for their embedded description and carry
				// List<xilian_effects>.
				field_info = new PBBase.CPBFieldInfo(9, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96432),
					/* is_repeated= */true, /* is_optional= */true,
					/* sub_msg_info= */xilian_effects.GetPBMsgInfo(), /* type= */typeof(List<xilian_effects>), /* descriptor_type= */21, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(10, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96454),
					/* is_repeated= */true, /* is_optional= */true,
					/* sub_msg_info= */xilian_effects.GetPBMsgInfo(), /* type= */typeof(List<xilian_effects>), /* descriptor_type= */21, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Fields 11, 12 and 15 are the optional scalars. Their properties are int?, so
				// null can be told apart from a real 0.
				field_info = new PBBase.CPBFieldInfo(11, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96476),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(12, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96496),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Fields 13 and 14 are required again, matching the plain int properties fc and
				// cross_id.
				field_info = new PBBase.CPBFieldInfo(13, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					28052),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(14, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96522),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(15, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96542),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Field 30 is the only bool and the only number above 15, so numbers 16 to 29 are
				// unused.
				field_info = new PBBase.CPBFieldInfo(30, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96568),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(bool), /* descriptor_type= */17, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// AddFldInfoFinished comes after the last AddFldInfo call, so a new field entry
				// belongs above this line.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _id;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int id
		{
			// Properties are declared in the same order as the field entries above, and each one's
			// type matches its entry. Plain int is used where the entry is not optional, int? or
			// bool? where it is optional, and List where it is repeated.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// .Value throws InvalidOperationException while _id is null, for example on a new
				// Gene that was never filled. The same holds for gene_id, star, quality, exp,
				// level, fc and cross_id.
				return this._id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._id = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _gene_id;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int gene_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._gene_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._gene_id = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _star;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int star
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._star.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._star = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private List<int> _jjs;
		/// <summary>
		/// [required = true]
		/// </summary>
		public List<int> jjs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored list reference, which is null until assigned. Adding to the
				// returned list changes this Gene's data directly.
				return this._jjs;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._jjs = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _quality;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int quality
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._quality.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._quality = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _exp;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int exp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._exp.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._exp = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _level;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int level
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._level.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._level = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Collections.Generic.List<xilian_effects> _tb_effect;
		/// <summary>
		/// [required = true]
		/// </summary>
		public System.Collections.Generic.List<xilian_effects> tb_effect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Matches field 9, a repeated xilian_effects entry. Like jjs, it may be null on a
				// Gene that was never filled.
				return this._tb_effect;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._tb_effect = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Collections.Generic.List<xilian_effects> _cz_effect;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Collections.Generic.List<xilian_effects> cz_effect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Same shape as tb_effect, matching field 10. The property comment marks it
				// required = false.
				return this._cz_effect;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._cz_effect = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _cz_times;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> cz_times
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returned as int? with no .Value, so an unset value comes back as null instead of
				// throwing.
				return this._cz_times;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._cz_times = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _cross_times;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> cross_times
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._cross_times;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._cross_times = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _fc;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int fc
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Required like id, so reading it before it is set throws.
				return this._fc.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._fc = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _cross_id;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int cross_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._cross_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._cross_id = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _cross_id_ex;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> cross_id_ex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Optional like cz_times, matching field 15.
				return this._cross_id_ex;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._cross_id_ex = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<bool> _is_xiedai;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<bool> is_xiedai
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The only bool property, matching field 30. Null means not set, and is distinct
				// from false.
				return this._is_xiedai;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._is_xiedai = value;
			}
		}
	}
}
