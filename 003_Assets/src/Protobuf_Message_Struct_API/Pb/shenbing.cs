/*
 * Defines protobuf data classes for one request/response exchange, each registering its own wire
 * layout with the PBBase library. Each class keeps its own static CPBMessageInfo. GetPBMsgInfo
 * builds it on first call with the package "GameProto", the message name, the type to create, and
 * the numbered fields, then returns that cached instance afterwards. Scalar properties are backed
 * by nullable ints, so a value that was never set can be told apart from an explicit 0. Classes
 * with an xilians list call xilian_info.GetPBMsgInfo, so the nested message's description is built
 * before the outer one is finished.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackShenbing
{

//              二针炼化 
public class M2C_SHENBING_XILINA_CONFIRM : IPBData
{
	/// <summary>
	/// One description per class, shared by all its instances. It stays null until the first
	/// GetPBMsgInfo call.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_SHENBING_XILINA_CONFIRM()
	{
		
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Only the first call builds the description; every later call skips this block and
		// returns the same object.
		if (gs_PBMsgInfo == null)
		{
			// The new object is stored in the static field before its fields are added, so from
			// this point the field is no longer null.
			gs_PBMsgInfo = new CPBMessageInfo();
			
			gs_PBMsgInfo.strPkgName = "GameProto";
			gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILINA_CONFIRM";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_XILINA_CONFIRM);
			CPBFieldInfo field;
			
			// Each field gets a number (1, 2, 3), its name, its CLR type and the PBBase data type.
			// Numbers 1 and 2 carry the same names and types in every class here.
			field = new CPBFieldInfo(1, "sort_id",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(2, "order_by",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			// The only field whose two leading flags are true. It also passes the element
			// message's description and a List type, and uses PBDT_MESSAGE instead of an int type.
			field = new CPBFieldInfo(3, "xilians",true, true, xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			
			// Called once, after every AddFldInfo call, so the field list must be complete before
			// this point.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	/// <summary>
	/// Stays null until the setter runs or the message is filled. The public getter unwraps it
	/// without checking.
	/// </summary>
	private System.Int32? _sort_id;
	public System.Int32 sort_id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Nullable.Value throws InvalidOperationException when the field was never assigned,
			// so check or set it before reading.
			return _sort_id.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_sort_id = value;
		}
	}
	
	private System.Int32? _order_by;
	public System.Int32 order_by
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _order_by.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_order_by = value;
		}
	}
	
	/// <summary>
	/// Defaults to null, not an empty list. Reading xilians on a fresh instance returns null, so
	/// callers must check before iterating.
	/// </summary>
	private List<xilian_info> _xilians = null;
	public List<xilian_info> xilians
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _xilians;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_xilians = value;
		}
	}
}


//              二针开始炼化 
public class C2M_SHENBING_XILIAN_SAVE : IPBData
{
	/// <summary>
	/// A separate static cache from the previous class. Each message type builds and keeps its own
	/// description.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public C2M_SHENBING_XILIAN_SAVE()
	{
		
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			
			gs_PBMsgInfo.strPkgName = "GameProto";
			gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILIAN_SAVE";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_XILIAN_SAVE);
			CPBFieldInfo field;
			
			// Declares only fields 1 and 2, with no repeated field, so this description is built
			// without calling xilian_info.GetPBMsgInfo.
			field = new CPBFieldInfo(1, "sort_id",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(2, "order_by",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	private System.Int32? _sort_id;
	public System.Int32 sort_id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Throws if sort_id was never set, the same as in the other classes.
			return _sort_id.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_sort_id = value;
		}
	}
	
	private System.Int32? _order_by;
	public System.Int32 order_by
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _order_by.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_order_by = value;
		}
	}
}


//              二针开始炼化回话 
public class M2C_SHENBING_XILIAN_SAVE : IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_SHENBING_XILIAN_SAVE()
	{
		
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Same lazy pattern. The first call here also triggers xilian_info.GetPBMsgInfo through
		// field 3 below.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			
			gs_PBMsgInfo.strPkgName = "GameProto";
			gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILIAN_SAVE";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_XILIAN_SAVE);
			CPBFieldInfo field;
			
			field = new CPBFieldInfo(1, "sort_id",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(2, "order_by",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			// The list field keeps number 3 and the same flags as in the first class.
			field = new CPBFieldInfo(3, "xilians",true, true, xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	private System.Int32? _sort_id;
	public System.Int32 sort_id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _sort_id.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_sort_id = value;
		}
	}
	
	private System.Int32? _order_by;
	public System.Int32 order_by
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _order_by.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_order_by = value;
		}
	}
	
	/// <summary>
	/// Null until assigned. Clearing it means setting it to null.
	/// </summary>
	private List<xilian_info> _xilians = null;
	public List<xilian_info> xilians
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _xilians;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_xilians = value;
		}
	}
}


//              开始选择二针炼化 
public class C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE : IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE()
	{
		
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Lazily built. Its two int fields have the same numbers as those of
		// C2M_SHENBING_XILIAN_SAVE.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			
			gs_PBMsgInfo.strPkgName = "GameProto";
			gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE);
			CPBFieldInfo field;
			
			field = new CPBFieldInfo(1, "sort_id",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(2, "order_by",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	private System.Int32? _sort_id;
	public System.Int32 sort_id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _sort_id.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_sort_id = value;
		}
	}
	
	private System.Int32? _order_by;
	public System.Int32 order_by
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Reading order_by before it is assigned throws, so set both fields before the message
			// is used.
			return _order_by.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_order_by = value;
		}
	}
}


//              开始选择二针炼化 
public class M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE : IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE()
	{
		
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Same layout as M2C_SHENBING_XILIAN_SAVE: two int fields and a repeated xilian_info at
		// number 3.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			
			gs_PBMsgInfo.strPkgName = "GameProto";
			gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE);
			CPBFieldInfo field;
			
			field = new CPBFieldInfo(1, "sort_id",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(2, "order_by",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(3, "xilians",true, true, xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	private System.Int32? _sort_id;
	public System.Int32 sort_id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _sort_id.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_sort_id = value;
		}
	}
	
	private System.Int32? _order_by;
	public System.Int32 order_by
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _order_by.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_order_by = value;
		}
	}
	
	/// <summary>
	/// Holds whatever list is assigned, the same reference and not a copy made here.
	/// </summary>
	private List<xilian_info> _xilians = null;
	public List<xilian_info> xilians
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _xilians;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_xilians = value;
		}
	}
}


//              删除存档中的数据 
public class C2M_SHENBING_XILIAN_REMOVE_SAVE : IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public C2M_SHENBING_XILIAN_REMOVE_SAVE()
	{
		
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Lazily built, with three int fields and no nested message.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			
			gs_PBMsgInfo.strPkgName = "GameProto";
			gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILIAN_REMOVE_SAVE";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_XILIAN_REMOVE_SAVE);
			CPBFieldInfo field;
			
			field = new CPBFieldInfo(1, "sort_id",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			field = new CPBFieldInfo(2, "order_by",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			// A third int field that appears only in this class. It takes number 3, the number the
			// list field uses in the other classes.
			field = new CPBFieldInfo(3, "has_num",false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false);
			gs_PBMsgInfo.AddFldInfo(field);
			
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	private System.Int32? _sort_id;
	public System.Int32 sort_id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _sort_id.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_sort_id = value;
		}
	}
	
	private System.Int32? _order_by;
	public System.Int32 order_by
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _order_by.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_order_by = value;
		}
	}
	
	private System.Int32? _has_num;
	public System.Int32 has_num
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Throws InvalidOperationException if has_num was never assigned, just like the other
			// nullable-backed getters.
			return _has_num.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_has_num = value;
		}
	}
}

}
