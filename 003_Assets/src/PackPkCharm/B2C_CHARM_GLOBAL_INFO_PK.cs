/*
 * Describes a message holding a status byte, an optional leading nickname, two optional int times
 * and a config id, and builds one shared field table for it the first time it is asked for.
 * Instances only hold values: each backing field is nullable and starts null, and the properties
 * read and write those fields. GetPBMsgInfo registers the five fields by number, name and CLR
 * type. It then calls AddFldInfoFinished and records this class as the table's creation type.
 */
using PBBase;

namespace PackPkCharm
{
///<summary>魅力 - 活动状态</summary> 
public class B2C_CHARM_GLOBAL_INFO_PK : PBBase.IPBData
{
#region 定义字段
	/// <summary>
	/// Shared by all instances; null until GetPBMsgInfo first runs, then reused on every later
	/// call.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo;
	///<summary>活动状态</summary> 
	private byte? _status;
	///<summary>展示魅力名人 昵称 第一个显示</summary> 
	private string _first_nick;
	///<summary>下一轮活动开始时间</summary> 
	private int? _next_starttime;
	///<summary>魅力活动结束时间</summary> 
	private int? _now_endtime;
	///<summary>正在进行的活动配置ID</summary> 
	private int? _activity_charm_config_id;
#endregion

#region 属性
	///<summary>活动状态</summary> 
	public byte status
	{ 
		// Reading status before a value is set throws InvalidOperationException, because the
		// nullable backing field has no value; activity_charm_config_id behaves the same way.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _status.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_status = value;}
	}
	///<summary>展示魅力名人 昵称 第一个显示</summary> 
	public string first_nick
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _first_nick;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_first_nick = value;}
	}
	///<summary>下一轮活动开始时间</summary> 
	public int? next_starttime
	{ 
		// Unlike status, this property keeps the nullable type, so an unset time reads back as
		// null instead of throwing; now_endtime does the same.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _next_starttime;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_next_starttime = value;}
	}
	///<summary>魅力活动结束时间</summary> 
	public int? now_endtime
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _now_endtime;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_now_endtime = value;}
	}
	///<summary>正在进行的活动配置ID</summary> 
	public int activity_charm_config_id
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _activity_charm_config_id.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_activity_charm_config_id = value;}
	}
 #endregion
 #region 函数
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public B2C_CHARM_GLOBAL_INFO_PK()
	{
	}


	///<summary>取得协议消息结构</summary> 
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public static CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo field_info;
		// Only the first call builds the table; later calls go straight to the return and get the
		// same object.
		if (gs_PBMsgInfo == null)
		{
		gs_PBMsgInfo = new CPBMessageInfo();

		gs_PBMsgInfo.strMsgName = "com.mirerex.pkgame.proto.B2C_CHARM_GLOBAL_INFO_PK";
		gs_PBMsgInfo.strPkgName = "PackPkCharm";

		// Field numbers run 1 to 5 in registration order; the fourth argument is true for
		// first_nick, next_starttime and now_endtime, and false for the two fields whose
		// properties unwrap with .Value.
		field_info = new CPBFieldInfo(1, "status", false, false, null, typeof(byte), 14, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(2, "first_nick", false, true, null, typeof(string), 20, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(3, "next_starttime", false, true, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(4, "now_endtime", false, true, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(5, "activity_charm_config_id", false, false, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		// Runs after all five fields are added and before the creation type is recorded.
		gs_PBMsgInfo.AddFldInfoFinished();
		gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_GLOBAL_INFO_PK);
		}

		return gs_PBMsgInfo;
	}
#endregion
}
}
