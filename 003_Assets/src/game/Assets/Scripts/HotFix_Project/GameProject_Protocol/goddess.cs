/*
 * Message classes for the goddess package: each one keeps its data in properties and has a static
 * GetPBMsgInfo that builds a PBBase.CPBMessageInfo on first call and then caches it. The
 * description gives the package name, the qualified message name, the class to create, and one
 * CPBFieldInfo per field with its number, name, CLR type and PBMSG_DATATYPE. Message-typed fields
 * pass in the nested class's own GetPBMsgInfo result, so describing M2C_GODDESS_GET_GODDESS_INFO
 * first describes ChGoddess, Temple, Believe, goddess_conf and goddess_skill. Every builder adds
 * fields in ascending number order and calls AddFldInfoFinished last. Scalar ints sit in Nullable
 * backing fields that start out null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBBase;
namespace PackGoddess{
/// <summary>
/// Nested message that M2C_GODDESS_GET_GODDESS_INFO uses as its field 8, skills.
/// </summary>
public class goddess_skill : PBBase.IPBData
{
	/// <summary>
	/// Static, so one description is shared by every instance and every caller; it stays null until
	/// GetPBMsgInfo first runs.
	/// </summary>
	static private PBBase.CPBMessageInfo gs_PBMsgInfo;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static  PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo l_fldInfo = null;
		// The object is built only on the first call; later calls return the same instance, so any
		// change a caller makes to it is seen by all later callers.
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = @"PackGoddess";
			gs_PBMsgInfo.strMsgName = @"goddess.goddess_skill";
			gs_PBMsgInfo.tpCreateMsg = typeof(goddess_skill);
			// Field 1 is the only field in this file declared as a Hashtable, with PBDT_INT32 as
			// its data type. It is also the only field whose eighth constructor argument is true.
			l_fldInfo = new PBBase.CPBFieldInfo(1,@"skill_levels",false,true,null,typeof(System.Collections.Hashtable)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,true,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			// Field 2 is a List of Int32. Here and below, every List-typed field passes true as
			// the third argument, and every other field passes false.
			l_fldInfo = new PBBase.CPBFieldInfo(2,@"choosed_skills",true,true,null,typeof(System.Collections.Generic.List<System.Int32>)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			// Called after the last AddFldInfo in every builder here, so a new field must be added
			// above this call.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// The constructor assigns nothing, so this stays null on a new or partly filled message until
	/// it is set.
	/// </summary>
	System.Collections.Hashtable _skill_levels;
	public System.Collections.Hashtable skill_levels
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _skill_levels;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_skill_levels = value;}
	}
	System.Collections.Generic.List<System.Int32> _choosed_skills;
	public System.Collections.Generic.List<System.Int32> choosed_skills
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _choosed_skills;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_choosed_skills = value;}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public goddess_skill()
	{
	}
}//end of class goddess_skill

/// <summary>
/// A message with no fields. Its description holds only the names and the type to create, so
/// AddFldInfoFinished follows right after them.
/// </summary>
public class C2M_GODDESS_GET_GODDESS_INFO : PBBase.IPBData
{
	static private PBBase.CPBMessageInfo gs_PBMsgInfo;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static  PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = @"PackGoddess";
			gs_PBMsgInfo.strMsgName = @"goddess.C2M_GODDESS_GET_GODDESS_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_GET_GODDESS_INFO);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public C2M_GODDESS_GET_GODDESS_INFO()
	{
	}
}//end of class C2M_GODDESS_GET_GODDESS_INFO

/// <summary>
/// Message with three lists of nested messages, two required-style int counts, an optional
/// follow_ns, and two single nested messages, conf and skills.
/// </summary>
public class M2C_GODDESS_GET_GODDESS_INFO : PBBase.IPBData
{
	static private PBBase.CPBMessageInfo gs_PBMsgInfo;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static  PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo l_fldInfo = null;
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = @"PackGoddess";
			gs_PBMsgInfo.strMsgName = @"goddess.M2C_GODDESS_GET_GODDESS_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_GET_GODDESS_INFO);
			// For message-valued fields, the fifth argument is the element's CPBMessageInfo and
			// the data type is PBDT_MESSAGE. The CLR type is List<T> for fields 1 to 3 and T
			// itself for conf and skills.
			l_fldInfo = new PBBase.CPBFieldInfo(1,@"goddesses",true,true,ChGoddess.GetPBMsgInfo(),typeof(System.Collections.Generic.List<ChGoddess>)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			l_fldInfo = new PBBase.CPBFieldInfo(2,@"temples",true,true,Temple.GetPBMsgInfo(),typeof(System.Collections.Generic.List<Temple>)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			l_fldInfo = new PBBase.CPBFieldInfo(3,@"believe",true,true,Believe.GetPBMsgInfo(),typeof(System.Collections.Generic.List<Believe>)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			// Of the int fields in this file, follow_ns passes true as the fourth argument and is
			// the only one exposed as Nullable. max_ns_num, max_sd_num and extend_num pass false
			// and are exposed as plain int.
			l_fldInfo = new PBBase.CPBFieldInfo(4,@"max_ns_num",false,false,null,typeof(System.Int32)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			l_fldInfo = new PBBase.CPBFieldInfo(5,@"max_sd_num",false,false,null,typeof(System.Int32)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			l_fldInfo = new PBBase.CPBFieldInfo(6,@"follow_ns",false,true,null,typeof(System.Int32)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			l_fldInfo = new PBBase.CPBFieldInfo(7,@"conf",false,false,goddess_conf.GetPBMsgInfo(),typeof(goddess_conf)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			l_fldInfo = new PBBase.CPBFieldInfo(8,@"skills",false,true,goddess_skill.GetPBMsgInfo(),typeof(goddess_skill)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}

	System.Collections.Generic.List<ChGoddess> _goddesses;
	public System.Collections.Generic.List<ChGoddess> goddesses
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _goddesses;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_goddesses = value;}
	}
	System.Collections.Generic.List<Temple> _temples;
	public System.Collections.Generic.List<Temple> temples
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _temples;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_temples = value;}
	}
	System.Collections.Generic.List<Believe> _believe;
	public System.Collections.Generic.List<Believe> believe
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _believe;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_believe = value;}
	}
	/// <summary>
	/// The getter reads .Value, which throws InvalidOperationException while the backing field is
	/// still null. For example, reading max_ns_num on a freshly constructed instance throws, but it
	/// returns 3 once max_ns_num = 3 has been assigned.
	/// </summary>
	System.Nullable<System.Int32> _max_ns_num = null;
	public int max_ns_num
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _max_ns_num.Value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { _max_ns_num = value;}
	}
	/// <summary>
	/// Same rule as max_ns_num: reading max_sd_num before any assignment throws.
	/// </summary>
	System.Nullable<System.Int32> _max_sd_num = null;
	public int max_sd_num
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _max_sd_num.Value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { _max_sd_num = value;}
	}
	/// <summary>
	/// The public type keeps the Nullable, so callers can test HasValue instead of catching an
	/// exception when the value was never set.
	/// </summary>
	System.Nullable<System.Int32> _follow_ns = null;
	public System.Nullable<System.Int32> follow_ns
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _follow_ns;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { _follow_ns = value;}
	}
	/// <summary>
	/// A single nested message, not a list; it is null until assigned, so check it before reading
	/// its members.
	/// </summary>
	goddess_conf _conf;
	public goddess_conf conf
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _conf;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_conf = value;}
	}
	/// <summary>
	/// Holds the goddess_skill message above. Its skill_levels and choosed_skills can themselves be
	/// null even when this is set.
	/// </summary>
	goddess_skill _skills;
	public goddess_skill skills
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _skills;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_skills = value;}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public M2C_GODDESS_GET_GODDESS_INFO()
	{
	}
}//end of class M2C_GODDESS_GET_GODDESS_INFO

/// <summary>
/// Message carrying one int, extend_num, described as field 1.
/// </summary>
public class C2M_GODDESS_PACKAGE_EXTEND : PBBase.IPBData
{
	static private PBBase.CPBMessageInfo gs_PBMsgInfo;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static  PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo l_fldInfo = null;
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = @"PackGoddess";
			gs_PBMsgInfo.strMsgName = @"goddess.C2M_GODDESS_PACKAGE_EXTEND";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_PACKAGE_EXTEND);
			l_fldInfo = new PBBase.CPBFieldInfo(1,@"extend_num",false,false,null,typeof(System.Int32)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// Reading extend_num before it is assigned throws InvalidOperationException, because the
	/// getter unwraps the Nullable with .Value.
	/// </summary>
	System.Nullable<System.Int32> _extend_num = null;
	public int extend_num
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _extend_num.Value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { _extend_num = value;}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public C2M_GODDESS_PACKAGE_EXTEND()
	{
	}
}//end of class C2M_GODDESS_PACKAGE_EXTEND

/// <summary>
/// Message carrying only max_ns_num. This is the same name as field 4 of
/// M2C_GODDESS_GET_GODDESS_INFO, but it is numbered 1 here because field numbers belong to each
/// message separately.
/// </summary>
public class M2C_GODDESS_PACKAGE_EXTEND : PBBase.IPBData
{
	static private PBBase.CPBMessageInfo gs_PBMsgInfo;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static  PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo l_fldInfo = null;
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = @"PackGoddess";
			gs_PBMsgInfo.strMsgName = @"goddess.M2C_GODDESS_PACKAGE_EXTEND";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_PACKAGE_EXTEND);
			// Declared exactly like field 4 of M2C_GODDESS_GET_GODDESS_INFO except for the number,
			// so both fill an int max_ns_num property of the same shape.
			l_fldInfo = new PBBase.CPBFieldInfo(1,@"max_ns_num",false,false,null,typeof(System.Int32)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// Independent of the max_ns_num backing field in M2C_GODDESS_GET_GODDESS_INFO; setting one
	/// does not set the other, and each throws on read until it is assigned.
	/// </summary>
	System.Nullable<System.Int32> _max_ns_num = null;
	public int max_ns_num
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _max_ns_num.Value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { _max_ns_num = value;}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public M2C_GODDESS_PACKAGE_EXTEND()
	{
	}
}//end of class M2C_GODDESS_PACKAGE_EXTEND

/// <summary>
/// Message wrapping a single ChGoddess, the same type used as the elements of the goddesses list.
/// </summary>
public class M2C_GODDESS_ADD_GODDESS : PBBase.IPBData
{
	static private PBBase.CPBMessageInfo gs_PBMsgInfo;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static  PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo l_fldInfo = null;
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = @"PackGoddess";
			gs_PBMsgInfo.strMsgName = @"goddess.M2C_GODDESS_ADD_GODDESS";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_ADD_GODDESS);
			// Passes ChGoddess.GetPBMsgInfo() as the nested description, the same call that field
			// 1 of M2C_GODDESS_GET_GODDESS_INFO makes for its list elements.
			l_fldInfo = new PBBase.CPBFieldInfo(1,@"new_goddess",false,false,ChGoddess.GetPBMsgInfo(),typeof(ChGoddess)
			,(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(l_fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// Null until assigned; a received message where this field was not filled leaves it null.
	/// </summary>
	ChGoddess _new_goddess;
	public ChGoddess new_goddess
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{return _new_goddess;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{_new_goddess = value;}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public M2C_GODDESS_ADD_GODDESS()
	{
	}
}//end of class M2C_GODDESS_ADD_GODDESS

}//end of namespace PackGoddess
