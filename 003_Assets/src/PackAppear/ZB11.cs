/*
 * Defines seven message classes for the PBBase serialization layer. The first carries three Int32
 * lists, three nested-message lists and one single nested message. The other six form three pairs:
 * one class of each pair has zero or one Int32 field, and the other holds a single Appear message.
 * Each class builds a CPBMessageInfo descriptor on its first GetPBMsgInfo call and caches it in a
 * static field. The descriptor records the package name, the message type and one CPBFieldInfo per
 * field, and its properties are plain accessors over private backing fields.
 */
namespace PackAppear {
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;
/// <summary>
/// Holds seven fields, numbered 1 to 7 in its descriptor in the same order as the Part regions
/// below.
/// </summary>
public class M2C_APPEAR_GET_ALL_APPEAR_LIST : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_APPEAR_GET_ALL_APPEAR_LIST() {}
	/// <summary>
	/// Cached descriptor shared by every instance; null until GetPBMsgInfo first runs, then reused
	/// for all later calls.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Later calls return the cached descriptor, so the field list is registered only once.
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		CPBFieldInfo _fldInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		// Names come from numbered string lookups; id 20292 is used by every class here, so all
		// seven report the same package name.
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		// Records this class as the message type the descriptor belongs to.
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_GET_ALL_APPEAR_LIST);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20660);
		// The field number comes first; the three Int32 list fields pass null and 12 where the
		// nested-message fields pass a descriptor and 21.
		_fldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20724),
			true,true,null,typeof(List<Int32>),12,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		_fldInfo = new CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20748),
			true,true,null,typeof(List<Int32>),12,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		_fldInfo = new CPBFieldInfo(3,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20766),
			true,true,null,typeof(List<Int32>),12,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		// Calling ShiXiaoShiZhuang.GetPBMsgInfo here builds and caches the nested type's
		// descriptor before this field is added, so building this descriptor also builds every
		// nested one it names.
		_fldInfo = new CPBFieldInfo(4,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20784),
			true,true,ShiXiaoShiZhuang.GetPBMsgInfo(),typeof(List<ShiXiaoShiZhuang>),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		_fldInfo = new CPBFieldInfo(5,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20816),
			true,true,ShizhaungAppear.GetPBMsgInfo(),typeof(List<ShizhaungAppear>),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		// Field 6 is the only non-list field of this message: its first flag is false and its type
		// is AvataCarnival itself, not a List, matching the Optional property below.
		_fldInfo = new CPBFieldInfo(6,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20848),
			false,true,AvataCarnival.GetPBMsgInfo(),typeof(AvataCarnival),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		_fldInfo = new CPBFieldInfo(7,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20868),
			true,true,AvataSuit.GetPBMsgInfo(),typeof(List<AvataSuit>),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		// Called once, after the last AddFldInfo, before the descriptor is returned.
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	/// <summary>
	/// Backing list for field 1; it stays null until the setter runs, since nothing here creates an
	/// empty list.
	/// </summary>
	private List<Int32> _avata_list;
#region PBField:Repeated
	public List<Int32> avata_list
	{
		get{return _avata_list;}
		set{_avata_list = value;}
	}
#endregion
	#endregion
	#region ---- Part 2 ----
	private List<Int32> _hw_list;
#region PBField:Repeated
	public List<Int32> hw_list
	{
		get{return _hw_list;}
		set{_hw_list = value;}
	}
#endregion
	#endregion
	#region ---- Part 3 ----
	private List<Int32> _zj_list;
#region PBField:Repeated
	public List<Int32> zj_list
	{
		get{return _zj_list;}
		set{_zj_list = value;}
	}
#endregion
	#endregion
	#region ---- Part 4 ----
	private List<ShiXiaoShiZhuang> _shizhuang_list;
#region PBField:Repeated,MessageList
	public List<ShiXiaoShiZhuang> shizhuang_list
	{
		get{return _shizhuang_list;}
		set{_shizhuang_list = value;}
	}
#endregion
	#endregion
	#region ---- Part 5 ----
	private List<ShizhaungAppear> _yf_appear_list;
#region PBField:Repeated,MessageList
	public List<ShizhaungAppear> yf_appear_list
	{
		get{return _yf_appear_list;}
		set{_yf_appear_list = value;}
	}
#endregion
	#endregion
	#region ---- Part 6 ----
	/// <summary>
	/// Single nested message for field 6; it stays null unless assigned.
	/// </summary>
	private AvataCarnival _carnival;
#region PBField:Optional,Message
	public AvataCarnival carnival
	{
		get{return _carnival;}
		set{_carnival = value;}
	}
#endregion
	#endregion
	#region ---- Part 7 ----
	private List<AvataSuit> _suits;
#region PBField:Repeated,MessageList
	public List<AvataSuit> suits
	{
		get{return _suits;}
		set{_suits = value;}
	}
#endregion
	#endregion
}
/// <summary>
/// Has no fields, so its descriptor carries only the package name, the type and the message name.
/// </summary>
public class C2M_APPEAR_GET_APPPEAR : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public C2M_APPEAR_GET_APPPEAR() {}
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_APPEAR_GET_APPPEAR);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20882);
		// AddFldInfoFinished is still called, with zero fields added.
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	#endregion
}
/// <summary>
/// Carries one Optional Appear message as field 1.
/// </summary>
public class M2C_APPEAR_GET_APPPEAR : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_APPEAR_GET_APPPEAR() {}
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		CPBFieldInfo _fldInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_GET_APPPEAR);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20930);
		// Both flags are false here, unlike the list fields in the first class; name id 20978 is
		// also used by the other two classes with an Appear field.
		_fldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20978),
			false,false,Appear.GetPBMsgInfo(),typeof(Appear),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	private Appear _appear;
#region PBField:Optional,Message
	public Appear appear
	{
		get{return _appear;}
		set{_appear = value;}
	}
#endregion
	#endregion
}
/// <summary>
/// Carries a single Int32, weaponid, as field 1.
/// </summary>
public class C2M_APPEAR_SWITCH_WEAPON : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public C2M_APPEAR_SWITCH_WEAPON() {}
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		CPBFieldInfo _fldInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_APPEAR_SWITCH_WEAPON);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20994);
		_fldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18610),
			false,false,null,typeof(Int32),12,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	/// <summary>
	/// Stays null until the setter runs, so an unset value is kept apart from 0.
	/// </summary>
	private Nullable<Int32> _weaponid;
#region PBField:Required
	public Int32 weaponid
	{
		// Reading before any assignment throws InvalidOperationException, because .Value on an
		// empty Nullable<Int32> throws; once 0 is set, it reads back as 0.
		get{return _weaponid.Value;}
		set{_weaponid = value;}
	}
#endregion
	#endregion
}
/// <summary>
/// Same single Appear field and same field name id as M2C_APPEAR_GET_APPPEAR; only the message name
/// id differs.
/// </summary>
public class M2C_APPEAR_SWITCH_WEAPON : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_APPEAR_SWITCH_WEAPON() {}
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		CPBFieldInfo _fldInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_SWITCH_WEAPON);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21046);
		_fldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20978),
			false,false,Appear.GetPBMsgInfo(),typeof(Appear),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	private Appear _appear;
#region PBField:Optional,Message
	public Appear appear
	{
		get{return _appear;}
		set{_appear = value;}
	}
#endregion
	#endregion
}
/// <summary>
/// Same shape as C2M_APPEAR_SWITCH_WEAPON, with the Int32 field zongji as field 1.
/// </summary>
public class C2M_APPEAR_SWITCH_ZONGJI : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public C2M_APPEAR_SWITCH_ZONGJI() {}
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		CPBFieldInfo _fldInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_APPEAR_SWITCH_ZONGJI);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21098);
		_fldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19268),
			false,false,null,typeof(Int32),12,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	private Nullable<Int32> _zongji;
#region PBField:Required
	public Int32 zongji
	{
		// As with weaponid, reading this before it is set throws.
		get{return _zongji.Value;}
		set{_zongji = value;}
	}
#endregion
	#endregion
}
/// <summary>
/// The third class whose only field is an Appear message at number 1.
/// </summary>
public class M2C_APPEAR_SWITCH_ZONGJI : IPBData
{
	#region ---- Part 0 ----
	[MethodImpl(MethodImplOptions.NoInlining)]
	public M2C_APPEAR_SWITCH_ZONGJI() {}
	private static CPBMessageInfo gs_PBMsgInfo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo!=null) return gs_PBMsgInfo;
		CPBFieldInfo _fldInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292);
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_SWITCH_ZONGJI);
		gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21150);
		_fldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20978),
			false,false,Appear.GetPBMsgInfo(),typeof(Appear),21,false,false);
		gs_PBMsgInfo.AddFldInfo(_fldInfo);
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	#endregion
	#region ---- Part 1 ----
	/// <summary>
	/// Null until assigned.
	/// </summary>
	private Appear _appear;
#region PBField:Optional,Message
	public Appear appear
	{
		get{return _appear;}
		set{_appear = value;}
	}
#endregion
	#endregion
}
}
