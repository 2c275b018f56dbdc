/*
 * Describes a message with a join status byte, an optional voice key, a charm value, a
 * voice-change time, a unique key, a give count and a gcid. GetPBMsgInfo builds its seven-entry
 * field table lazily. Fields are registered 1 to 7 in declaration order, and the finished table is
 * cached in a static field so all later calls share it. The five value-type properties unwrap
 * nullable backing fields and throw when read unset, while the two string properties simply return
 * null.
 */
using System;
using PBBase;

namespace PackPkCharm
{
///<summary>魅力 - 魅力详情</summary> 
public class PKB2C_CHARM_ROLE_INFO : PBBase.IPBData
{
#region 定义字段
	/// <summary>
	/// Static cache shared by every instance; stays null until GetPBMsgInfo is called once.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo;
	///<summary>是否支持语音 ( 0 : 不支持  1 : 支持 )</summary> 
	private byte? _join_status;
	///<summary>语音唯一密钥</summary> 
	private string _voicekey;
	///<summary>魅力值</summary> 
	private int? _charm_value;
	///<summary>玩家自己变声时间</summary> 
	private int? _voicechangetime;
	///<summary>玩家的唯一标示</summary> 
	private string _unique_key;
	///<summary>玩家的送价人数</summary> 
	private int? _givenum;
	///<summary>玩家的角色id</summary> 
	private UInt64? _gcid;
#endregion

#region 属性
	///<summary>是否支持语音 ( 0 : 不支持  1 : 支持 )</summary> 
	public byte join_status
	{ 
		// The summary lists 0 and 1 as the values, but the setter stores any byte unchanged.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _join_status.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_join_status = value;}
	}
	///<summary>语音唯一密钥</summary> 
	public string voicekey
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _voicekey;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_voicekey = value;}
	}
	///<summary>魅力值</summary> 
	public int charm_value
	{ 
		// charm_value, voicechangetime, givenum and gcid share this pattern: .Value throws
		// InvalidOperationException when the field was never assigned.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _charm_value.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_charm_value = value;}
	}
	///<summary>玩家自己变声时间</summary> 
	public int voicechangetime
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _voicechangetime.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_voicechangetime = value;}
	}
	///<summary>玩家的唯一标示</summary> 
	public string unique_key
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _unique_key;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_unique_key = value;}
	}
	///<summary>玩家的送价人数</summary> 
	public int givenum
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _givenum.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_givenum = value;}
	}
	///<summary>玩家的角色id</summary> 
	public UInt64 gcid
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _gcid.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_gcid = value;}
	}
 #endregion
 #region 函数
	/// <summary>
	/// The empty body leaves all seven backing fields null, so a caller must set each value-type
	/// field before reading it.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public PKB2C_CHARM_ROLE_INFO()
	{
	}


	///<summary>取得协议消息结构</summary> 
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public static CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo field_info;
		// The first call fills the table; each later call skips this block and returns the cached
		// object.
		if (gs_PBMsgInfo == null)
		{
		gs_PBMsgInfo = new CPBMessageInfo();

		gs_PBMsgInfo.strMsgName = "com.mirerex.pkgame.proto.PKB2C_CHARM_ROLE_INFO";
		gs_PBMsgInfo.strPkgName = "PackPkCharm";

		field_info = new CPBFieldInfo(1, "join_status", false, false, null, typeof(byte), 14, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		// voicekey is the only field in this message registered with true as the fourth argument;
		// both string fields, voicekey and unique_key, pass 20 as the seventh.
		field_info = new CPBFieldInfo(2, "voicekey", false, true, null, typeof(string), 20, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(3, "charm_value", false, false, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(4, "voicechangetime", false, false, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(5, "unique_key", false, false, null, typeof(string), 20, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(6, "givenum", false, false, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		// gcid is registered last, as number 7, with UInt64 to match the ulong property type.
		field_info = new CPBFieldInfo(7, "gcid", false, false, null, typeof(UInt64), 19, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		gs_PBMsgInfo.AddFldInfoFinished();
		// Assigned after AddFldInfoFinished, tying the cached table to this class's type.
		gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_CHARM_ROLE_INFO);
		}

		// Returns the same object on every call once it has been built.
		return gs_PBMsgInfo;
	}
#endregion
}
}
