/*
 * Defines rune messages that nest: a list of bars, each holding a list of items, plus a
 * single-item update, a dress request with three int32 fields, and an info request with no fields.
 * Each class builds its descriptor lazily in GetPBMsgInfo and caches it in its own static field. A
 * message-typed field takes the nested type's descriptor by calling that type's GetPBMsgInfo, so
 * building an outer descriptor also builds the inner ones it needs. Int fields use nullable
 * backing values, while message and list fields use plain references.
 */
using System.Collections.Generic;
using ProtoBuf;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRune
{
	///  rune item
	public class RuneItem :  PBBase.IPBData
	{
		/// <summary>
		/// Shared by all instances of RuneItem. It stays null until the first GetPBMsgInfo call
		/// fills it.
		/// </summary>
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuneItem() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo field;

			// Returning early means the descriptor is built once, and every caller gets the same
			// object.
			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRune";
			gs_PBMsgInfo.strMsgName = "RuneItem";
			gs_PBMsgInfo.tpCreateMsg = typeof(RuneItem);
            
			// Tags 1 to 3 identify the fields on the wire. The name strings match the property
			// names declared below.
			field = new PBBase.CPBFieldInfo((int)1, 

                @"equip_sort_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			field = new PBBase.CPBFieldInfo((int)2, 

                @"equip_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			field = new PBBase.CPBFieldInfo((int)3, 

                @"ch_equip_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);
			// Runs only after all three fields are added, closing the descriptor before it is
			// returned.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private int? _equip_sort_id = null;
		public int equip_sort_id
		{
			// Throws InvalidOperationException if read while unset, because the int? backing value
			// starts null. equip_id and ch_equip_id behave the same way.
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _equip_sort_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _equip_sort_id = value; }
		}

		private int? _equip_id = null;
		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _equip_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _equip_id = value; }
		}

		private int? _ch_equip_id = null;
		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _ch_equip_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _ch_equip_id = value; }
		}
	}

	///  rune item bar
	public class RuneItemBar :  PBBase.IPBData
	{
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuneItemBar() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo field;

			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRune";
			gs_PBMsgInfo.strMsgName = "RuneItemBar";
			gs_PBMsgInfo.tpCreateMsg = typeof(RuneItemBar);
            
			field = new PBBase.CPBFieldInfo((int)1, 

                @"bar_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			// The nested descriptor comes from RuneItem.GetPBMsgInfo(), which builds and caches
			// RuneItem's descriptor here if no earlier call did. This field passes true, true
			// where scalar fields pass false, false, and its declared type is List<RuneItem>
			// rather than RuneItem.
			field = new PBBase.CPBFieldInfo((int)2, 

                @"items",

                true, true, RuneItem.GetPBMsgInfo(),


                (typeof(List<RuneItem>)),

                (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
			gs_PBMsgInfo.AddFldInfo(field);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private int? _bar_id = null;
		public int bar_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _bar_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _bar_id = value; }
		}

		/// <summary>
		/// Unlike the int fields, an unset list reads back as null instead of throwing, so callers
		/// must check it before iterating.
		/// </summary>
		private List<RuneItem> _items = null;
		public List<RuneItem> items
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _items; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _items = value; }
		}
	}

	///  request rune items
	public class C2M_RUNE_GET_INFO :  PBBase.IPBData
	{
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_RUNE_GET_INFO() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// No field variable is declared because this message registers no fields. Its
			// descriptor only names the package, the message and the type to create.
			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRune";
			gs_PBMsgInfo.strMsgName = "C2M_RUNE_GET_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RUNE_GET_INFO);

			// Finishing is still called with zero fields, so this empty request ends up with a
			// completed descriptor like the others.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

	}

	///  server rune items resp
	public class M2C_RUNE_GET_INFO :  PBBase.IPBData
	{
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_RUNE_GET_INFO() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo field;

			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRune";
			gs_PBMsgInfo.strMsgName = "M2C_RUNE_GET_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RUNE_GET_INFO);
            
			// On a cold first call this triggers RuneItemBar.GetPBMsgInfo, which in turn triggers
			// RuneItem's. The descriptors finish in the order RuneItem, RuneItemBar, then this
			// one.
			field = new PBBase.CPBFieldInfo((int)1, 

                @"itembars",

                true, true, RuneItemBar.GetPBMsgInfo(),


                (typeof(List<RuneItemBar>)),

                (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
			gs_PBMsgInfo.AddFldInfo(field);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private List<RuneItemBar> _itembars = null;
		public List<RuneItemBar> itembars
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _itembars; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _itembars = value; }
		}
	}

	///  item update
	public class M2C_RUNE_ITEM_UPDATE :  PBBase.IPBData
	{
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_RUNE_ITEM_UPDATE() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo field;

			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRune";
			gs_PBMsgInfo.strMsgName = "M2C_RUNE_ITEM_UPDATE";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RUNE_ITEM_UPDATE);
            
			field = new PBBase.CPBFieldInfo((int)1, 

                @"bar_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			// This is a single nested RuneItem. The flags are false, false as for scalar fields,
			// but the descriptor argument is RuneItem's and the declared type is RuneItem, not a
			// list.
			field = new PBBase.CPBFieldInfo((int)2, 

                @"item",

                false, false, RuneItem.GetPBMsgInfo(),


				typeof(RuneItem),

                (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
			gs_PBMsgInfo.AddFldInfo(field);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private int? _bar_id = null;
		public int bar_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _bar_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _bar_id = value; }
		}

		/// <summary>
		/// Stays null until assigned. Reading it while unset returns null rather than throwing.
		/// </summary>
		private RuneItem _item = null;
		public RuneItem item
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _item; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _item = value; }
		}
	}

	///  dress equip
	public class C2M_RUNE_DRESS :  PBBase.IPBData
	{
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_RUNE_DRESS() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo field;

			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRune";
			gs_PBMsgInfo.strMsgName = "C2M_RUNE_DRESS";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RUNE_DRESS);
            
			// Uses the same three tags as RuneItem, but tag 1 here is bar_id where RuneItem has
			// equip_sort_id.
			field = new PBBase.CPBFieldInfo((int)1, 

                @"bar_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			field = new PBBase.CPBFieldInfo((int)2, 

                @"equip_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			field = new PBBase.CPBFieldInfo((int)3, 

                @"ch_equip_id",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private int? _bar_id = null;
		public int bar_id
		{
			// Like every int property in this file, reading this before assignment throws
			// InvalidOperationException.
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _bar_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _bar_id = value; }
		}

		private int? _equip_id = null;
		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _equip_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _equip_id = value; }
		}

		private int? _ch_equip_id = null;
		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _ch_equip_id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _ch_equip_id = value; }
		}
	}

}
