/*
 * Declares three message classes of the PackDianjiang package that hold field values and describe
 * themselves to the PBBase layer. C2M_DIANJIANG_DIANJIANG and M2C_DIANJIANG_DIANJIANG carry the
 * same two fields, a silver count and a unique key, under the same field numbers.
 * M2C_DIANJIANG_TIME_UPDATE wraps a single PackPKServer.dianjiang message. Each class builds its
 * CPBMessageInfo lazily in GetPBMsgInfo and caches it in a static field, so every instance shares
 * one descriptor. The properties read and write private backing fields that start unset.
 */
using System;
using PBBase;
namespace PackDianjiang {//Typedef namespace name as proto pachage name 
//PBMessageDefine template C2M_DIANJIANG_DIANJIANG
public	class	C2M_DIANJIANG_DIANJIANG:IPBData
{
	/// <summary>
	/// Per-class descriptor cache; it is null until the first GetPBMsgInfo call and is then kept
	/// for the life of the type.
	/// </summary>
	static CPBMessageInfo gs_PBMsgInfo;
	#region fromprotodefine
	/// <summary>
	/// Held as Nullable&lt;int&gt; so an unset value can be told apart from 0. The silver getter
	/// reads .Value, so it throws InvalidOperationException if nothing has been assigned.
	/// </summary>
	private Nullable<int> 		_silver;
	private string 		_unique_key;
	#endregion

#region publicinterface
	/// <summary>
	/// NoInlining stops the JIT from inlining this member; the same attribute is on every
	/// constructor, GetPBMsgInfo and accessor in this file.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public			C2M_DIANJIANG_DIANJIANG(){
	}
#endregion
#region 
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public	static	CPBMessageInfo	GetPBMsgInfo()
	{
		// The descriptor is built only on the first call; later calls go straight to the return
		// and hand back the same instance.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			CPBFieldInfo	FldInfo;
			gs_PBMsgInfo.strPkgName	= "PackDianjiang";
			gs_PBMsgInfo.strMsgName	= "C2M_DIANJIANG_DIANJIANG";
			gs_PBMsgInfo.tpCreateMsg	= typeof(C2M_DIANJIANG_DIANJIANG);
			// Each field is registered with its number, its name as text, its CLR type and its
			// PBMSG_DATATYPE; here silver is number 1 and unique_key is number 2.
			FldInfo	= new CPBFieldInfo(1,"silver",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			FldInfo	= new CPBFieldInfo(2,"unique_key",	false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			// Called once, after the last AddFldInfo, to close the field list.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return	gs_PBMsgInfo;
	}
#endregion
#region 
	public int silver 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Throws InvalidOperationException when _silver was never set, as on a freshly
			// constructed message.
			return _silver.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_silver = value; 
		}
	}
	public string unique_key 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _unique_key; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_unique_key = value; 
		}
	}
#endregion
};//end of class C2M_DIANJIANG_DIANJIANG

//PBMessageDefine template M2C_DIANJIANG_DIANJIANG
public	class	M2C_DIANJIANG_DIANJIANG:IPBData
{
	/// <summary>
	/// A separate cache from the C2M class; the two descriptors differ only in strMsgName and
	/// tpCreateMsg.
	/// </summary>
	static CPBMessageInfo gs_PBMsgInfo;
	#region fromprotodefine
	private Nullable<int> 		_silver;
	private string 		_unique_key;
	#endregion

#region publicinterface
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public			M2C_DIANJIANG_DIANJIANG(){
	}
#endregion
#region 
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public	static	CPBMessageInfo	GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			CPBFieldInfo	FldInfo;
			gs_PBMsgInfo.strPkgName	= "PackDianjiang";
			gs_PBMsgInfo.strMsgName	= "M2C_DIANJIANG_DIANJIANG";
			gs_PBMsgInfo.tpCreateMsg	= typeof(M2C_DIANJIANG_DIANJIANG);
			FldInfo	= new CPBFieldInfo(1,"silver",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			FldInfo	= new CPBFieldInfo(2,"unique_key",	false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return	gs_PBMsgInfo;
	}
#endregion
#region 
	public int silver 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _silver.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_silver = value; 
		}
	}
	public string unique_key 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _unique_key; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_unique_key = value; 
		}
	}
#endregion
};//end of class M2C_DIANJIANG_DIANJIANG

//PBMessageDefine template M2C_DIANJIANG_TIME_UPDATE
public	class	M2C_DIANJIANG_TIME_UPDATE:IPBData
{
	static CPBMessageInfo gs_PBMsgInfo;
	#region fromprotodefine
	/// <summary>
	/// Starts null, and the getter returns it as is, so callers see null until a value is assigned.
	/// </summary>
	private PackPKServer.dianjiang 		_time_info = null;
	#endregion

#region publicinterface
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public			M2C_DIANJIANG_TIME_UPDATE(){
	}
#endregion
#region 
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public	static	CPBMessageInfo	GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			CPBFieldInfo	FldInfo;
			gs_PBMsgInfo.strPkgName	= "PackDianjiang";
			gs_PBMsgInfo.strMsgName	= "M2C_DIANJIANG_TIME_UPDATE";
			gs_PBMsgInfo.tpCreateMsg	= typeof(M2C_DIANJIANG_TIME_UPDATE);
			// A nested message field numbered 5. The call to PackPKServer.dianjiang.GetPBMsgInfo()
			// builds or fetches that type's descriptor before this field is added, so it is ready
			// before this descriptor is finished.
			FldInfo	= new CPBFieldInfo(5,"time_info",	false, true, PackPKServer.dianjiang.GetPBMsgInfo(), typeof(PackPKServer.dianjiang), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return	gs_PBMsgInfo;
	}
#endregion
#region 
	public PackPKServer.dianjiang time_info
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _time_info; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_time_info = value; 
		}
	}
#endregion
};//end of class M2C_DIANJIANG_TIME_UPDATE
}//End of namespace 
