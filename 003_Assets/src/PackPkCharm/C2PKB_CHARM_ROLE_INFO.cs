/*
 * Describes a message carrying a single 64-bit gcid, and builds its one-field table lazily on the
 * first GetPBMsgInfo call, caching it in a static field for all later calls.
 */
using System;
using PBBase;

namespace PackPkCharm
{
///<summary>魅力 - 请求展示魅力详情</summary> 
public class C2PKB_CHARM_ROLE_INFO : PBBase.IPBData
{
#region 定义字段
	private static CPBMessageInfo gs_PBMsgInfo;
	///<summary>玩家gcid</summary> 
	private UInt64? _gcid;
#endregion

#region 属性
	///<summary>玩家gcid</summary> 
	public UInt64 gcid
	{ 
		// Reading gcid on a new instance, before a value is assigned, throws
		// InvalidOperationException because the nullable field is still null.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _gcid.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_gcid = value;}
	}
 #endregion
 #region 函数
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public C2PKB_CHARM_ROLE_INFO()
	{
	}


	///<summary>取得协议消息结构</summary> 
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public static CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo field_info;
		// Later calls find the cached table and return it without rebuilding.
		if (gs_PBMsgInfo == null)
		{
		gs_PBMsgInfo = new CPBMessageInfo();

		gs_PBMsgInfo.strMsgName = "com.mirerex.pkgame.proto.C2PKB_CHARM_ROLE_INFO";
		gs_PBMsgInfo.strPkgName = "PackPkCharm";

		field_info = new CPBFieldInfo(1, "gcid", false, false, null, typeof(UInt64), 19, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		gs_PBMsgInfo.AddFldInfoFinished();
		gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_CHARM_ROLE_INFO);
		}

		return gs_PBMsgInfo;
	}
#endregion
}
}
