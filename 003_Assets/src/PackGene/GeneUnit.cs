/*
 * Holds one GeneUnit record for the PBBase message layer: six int values plus a static
 * CPBMessageInfo describing fields 1 to 6. Genes.GetPBMsgInfo embeds this description for its
 * field 4 list. Fields 1 and 3 are registered as required, and their properties read through
 * .Value, so they throw until set. Fields 2, 4, 5 and 6 are optional and are exposed as int?.
 */
using mVjiDBJbRPt2wl7USA;
using System;
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackGene
{
	public class GeneUnit : PBBase.IPBData
	{
		/// <summary>
		/// 分包类名
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// The constructor itself assigns no backing field, so all six values start null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GeneUnit() : base()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
		/// <summary>
		/// 获取PBBase协议定义信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Builds the description once and stores it in gs_PBMsgInfo. Later calls return that
			// same object.
			if (gs_PBMsgInfo == null)
			{
				PBBase.CPBFieldInfo field_info = null;
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// Same package lookup argument, 96302, as Gene and Genes.
				gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96302);
				gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96590);
				gs_PBMsgInfo.tpCreateMsg = typeof(GeneUnit);

				field_info = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					33266),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Field 2 uses lookup argument 13122, the same one Gene passes for its field 1.
				// Here it is flagged optional, matching the int? id property below.
				field_info = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					13122),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96610),
					/* is_repeated= */false, /* is_optional= */false,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Fields 4, 5 and 6 are all optional ints with descriptor_type 12. They match
				// opened, silver and gold in declaration order.
				field_info = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					96628),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					32308),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				field_info = new PBBase.CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(
					16750),
					/* is_repeated= */false, /* is_optional= */true,
					/* sub_msg_info= */null, /* type= */typeof(int), /* descriptor_type= */12, /* has_default_value= */
					false, /* isDeprecated = */false);
				gs_PBMsgInfo.AddFldInfo(field_info);

				// Called after the sixth entry, so a new field entry belongs above this line.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// 位置
		/// </summary>
		private System.Nullable<int> _pos;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int pos
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// pos is required, so this throws InvalidOperationException until a value is
				// assigned.
				return this._pos.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._pos = value;
			}
		}
		/// <summary>
		/// 属性
		/// </summary>
		private System.Nullable<int> _id;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Optional, so null is returned as is when no id was set.
				return this._id;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._id = value;
			}
		}
		/// <summary>
		/// required int32 open_lv
		/// 需要洞府等级
		/// </summary>
		private System.Nullable<int> _open_lv;
		/// <summary>
		/// [required = true]
		/// </summary>
		public int open_lv
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// open_lv is the second required field, field 3, and throws the same way as pos
				// while unset.
				return this._open_lv.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._open_lv = value;
			}
		}
		/// <summary>
		/// 是否开放
		/// </summary>
		private System.Nullable<int> _opened;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> opened
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Stored as int?, not bool, in line with field 4's typeof(int) entry.
				return this._opened;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._opened = value;
			}
		}
		/// <summary>
		/// 银币价格
		/// </summary>
		private System.Nullable<int> _silver;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> silver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Optional price value. It reads as null, not 0, when never set.
				return this._silver;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._silver = value;
			}
		}
		/// <summary>
		/// 元宝价格
		/// </summary>
		private System.Nullable<int> _gold;
		/// <summary>
		/// [required = false]
		/// </summary>
		public System.Nullable<int> gold
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Same rule as silver: null means not set.
				return this._gold;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._gold = value;
			}
		}
	}
}
