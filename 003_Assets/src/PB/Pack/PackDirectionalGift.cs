/*
 * Defines the PackDirectionalGift messages. DirectionalGiftInfo describes one gift,
 * B2C_DIRECTIONAL_GIFT_INFO carries a list of them together with end and next-open times and an
 * is_first flag, and C2B_DIRECTIONAL_GIFT_INFO carries a single node number. Each class lazily
 * builds and caches a static CPBMessageInfo listing its fields. The B2C descriptor embeds
 * DirectionalGiftInfo's descriptor for its list field, so building it also builds the element
 * descriptor. Values live in private fields that start unset: int and bool properties read .Value
 * and throw until assigned, while Nullable and reference properties return null instead.
 */
using System;
using PBBase;
using System.Collections.Generic;
namespace PackDirectionalGift {//Typedef namespace name as proto pachage name 
//PBMessageDefine template DirectionalGiftInfo
public	class	DirectionalGiftInfo:IPBData
{
	static CPBMessageInfo gs_PBMsgInfo;
	#region fromprotodefine
	/// <summary>
	/// _gift_id and _voucher_amount are exposed as plain int and throw on read while unset.
	/// _purchased_time and _reward_time are exposed as Nullable&lt;int&gt;, so their getters return
	/// null rather than throwing.
	/// </summary>
	private Nullable<int> 		_gift_id;
	private Nullable<int> 		_purchased_time;
	private Nullable<int> 		_reward_time;
	private string 		_ext_value1;
	private Nullable<int> 		_voucher_amount;
	#endregion

#region publicinterface
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public			DirectionalGiftInfo(){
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
			gs_PBMsgInfo.strPkgName	= "PackDirectionalGift";
			gs_PBMsgInfo.strMsgName	= "DirectionalGiftInfo";
			gs_PBMsgInfo.tpCreateMsg	= typeof(DirectionalGiftInfo);
			// Fields 1 to 5 are registered in number order. The second boolean flag is true only
			// for purchased_time and reward_time, the two fields whose properties are
			// Nullable<int>.
			FldInfo	= new CPBFieldInfo(1,"gift_id",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			FldInfo	= new CPBFieldInfo(2,"purchased_time",	false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			FldInfo	= new CPBFieldInfo(3,"reward_time",	false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			// ext_value1 is a string and so maps to PBDT_STRING; its property returns null when
			// the field is unset.
			FldInfo	= new CPBFieldInfo(4,"ext_value1",	false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			FldInfo	= new CPBFieldInfo(5,"voucher_amount",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return	gs_PBMsgInfo;
	}
#endregion
#region 
	public int gift_id 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _gift_id.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_gift_id = value; 
		}
	}
	/// <summary>
	/// Returns the Nullable as is, so HasValue tells whether the time was ever set; no default is
	/// substituted.
	/// </summary>
	public Nullable<int> purchased_time 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _purchased_time; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_purchased_time = value; 
		}
	}
	public Nullable<int> reward_time 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _reward_time; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_reward_time = value; 
		}
	}
	public string ext_value1 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _ext_value1; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_ext_value1 = value; 
		}
	}
	public int voucher_amount 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Throws InvalidOperationException if voucher_amount was never assigned.
			return _voucher_amount.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_voucher_amount = value; 
		}
	}
#endregion
};//end of class DirectionalGiftInfo

//PBMessageDefine template B2C_DIRECTIONAL_GIFT_INFO
public	class	B2C_DIRECTIONAL_GIFT_INFO:IPBData
{
	static CPBMessageInfo gs_PBMsgInfo;
	#region fromprotodefine
	private Nullable<int> 		_end_time;
	private Nullable<int> 		_next_open_time;
	/// <summary>
	/// Starts null, not as an empty list, so code reading gift_info must check for null before
	/// iterating. The setter stores the list reference it is given rather than a copy.
	/// </summary>
	private List<DirectionalGiftInfo> 		_gift_info;
	/// <summary>
	/// Nullable&lt;bool&gt; so that unset differs from false; the is_first getter throws until a
	/// value is assigned.
	/// </summary>
	private Nullable<bool> 		_is_first;
	#endregion

#region publicinterface
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public			B2C_DIRECTIONAL_GIFT_INFO(){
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
			gs_PBMsgInfo.strPkgName	= "PackDirectionalGift";
			gs_PBMsgInfo.strMsgName	= "B2C_DIRECTIONAL_GIFT_INFO";
			gs_PBMsgInfo.tpCreateMsg	= typeof(B2C_DIRECTIONAL_GIFT_INFO);
			FldInfo	= new CPBFieldInfo(1,"end_time",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			FldInfo	= new CPBFieldInfo(2,"next_open_time",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			// gift_info is the only field with both flags true, declared as
			// typeof(List<DirectionalGiftInfo>) with PBDT_MESSAGE.
			// DirectionalGiftInfo.GetPBMsgInfo() is called here, so the element descriptor is
			// built on first use of this one, or reused if it is already cached.
			FldInfo	= new CPBFieldInfo(3,"gift_info",	true, true, DirectionalGiftInfo.GetPBMsgInfo(), typeof(List<DirectionalGiftInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			// is_first maps to PBDT_BOOL with number 4, registered after the list field.
			FldInfo	= new CPBFieldInfo(4,"is_first",	false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return	gs_PBMsgInfo;
	}
#endregion
#region 
	public int end_time 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _end_time.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_end_time = value; 
		}
	}
	public int next_open_time 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _next_open_time.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_next_open_time = value; 
		}
	}
	public List<DirectionalGiftInfo> gift_info
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _gift_info; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_gift_info = value; 
		}
	}
	public bool is_first 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			return _is_first.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_is_first = value; 
		}
	}
#endregion
};//end of class B2C_DIRECTIONAL_GIFT_INFO

//PBMessageDefine template C2B_DIRECTIONAL_GIFT_INFO
public	class	C2B_DIRECTIONAL_GIFT_INFO:IPBData
{
	/// <summary>
	/// Its own descriptor cache, independent of the other two classes in this namespace.
	/// </summary>
	static CPBMessageInfo gs_PBMsgInfo;
	#region fromprotodefine
	private Nullable<int> 		_node;
	#endregion

#region publicinterface
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public			C2B_DIRECTIONAL_GIFT_INFO(){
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
			gs_PBMsgInfo.strPkgName	= "PackDirectionalGift";
			gs_PBMsgInfo.strMsgName	= "C2B_DIRECTIONAL_GIFT_INFO";
			gs_PBMsgInfo.tpCreateMsg	= typeof(C2B_DIRECTIONAL_GIFT_INFO);
			// There is only one field, number 1, so the descriptor is closed right after it is
			// added.
			FldInfo	= new CPBFieldInfo(1,"node",	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
			gs_PBMsgInfo.AddFldInfo(FldInfo);		
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return	gs_PBMsgInfo;
	}
#endregion
#region 
	public int node 
	{ 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Reading node before it is set throws InvalidOperationException, because .Value is
			// read on an empty Nullable<int>.
			return _node.Value; 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { 
			_node = value; 
		}
	}
#endregion
};//end of class C2B_DIRECTIONAL_GIFT_INFO
}//End of namespace 
