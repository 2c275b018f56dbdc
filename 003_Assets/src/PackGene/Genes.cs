/*
 * Groups a list of Gene, an int capacity and a list of GeneUnit, with a static CPBMessageInfo
 * describing them for PBBase. The first call to GetPBMsgInfo also calls Gene.GetPBMsgInfo and
 * GeneUnit.GetPBMsgInfo. As a result, this description pulls in both nested ones, and through Gene
 * the xilian_effects one as well.
 */
using mVjiDBJbRPt2wl7USA;
using System;
using System.Collections.Generic;
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackGene
{
	public class Genes : PBBase.IPBData
	{
		/// <summary>
		/// 分包类名
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Genes() : base()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		/// <summary>
		/// 获取PBBase协议定义信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The description is built on the first call only and then reused from gs_PBMsgInfo.
			if (gs_PBMsgInfo == null)
			{
				PBBase.CPBFieldInfo field_info = null;
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96302);
				gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96644);
				gs_PBMsgInfo.tpCreateMsg = typeof(Genes);

				// Field 1 is a repeated Gene list with descriptor_type 21. Gene's description is
				// fetched here so it can be embedded.
				field_info = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96658),
					/* is_repeated= */true, /* is_optional= */true,
					/* sub_msg_info= */Gene.GetPBMsgInfo(), /* type= */typeof(List<Gene>), /* descriptor_type= */21, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96672),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Numbering skips 3. Field 4 embeds GeneUnit's description for a repeated GeneUnit
				// list.
				field_info = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96692),
					/* is_repeated= */true, /* is_optional= */true,
					/* sub_msg_info= */GeneUnit.GetPBMsgInfo(), /* type= */typeof(List<GeneUnit>), /* descriptor_type= */21, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// 属性
		/// </summary>
		private System.Collections.Generic.List<Gene> _genes;
		/// <summary>
		/// [required = true]
		/// </summary>
		public System.Collections.Generic.List<Gene> genes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored list, which is null until assigned. Changes made through it
				// change this Genes object.
				return this._genes;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._genes = value;
			}
		}
		/// <summary>
		/// capacity 基因洞大小
		/// </summary>
		private System.Nullable<int> _capacity;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int capacity
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The only scalar here, marked required, so reading it before it is set throws
				// InvalidOperationException.
				return this._capacity.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._capacity = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Collections.Generic.List<GeneUnit> _dna;
		/// <summary>
		/// [required = true]
		/// </summary>
		public System.Collections.Generic.List<GeneUnit> dna
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Like genes, this list can be null, and the returned reference is this object's
				// own list.
				return this._dna;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._dna = value;
			}
		}
	}
}
