/*
 * Describes one ranking entry with a key, nickname, gender, profession, rank, charm value and
 * gcid, and supplies its field table through GetPBMsgInfo. The table is built once on the first
 * call, with seven fields numbered 1 to 7 in declaration order, and is then cached in a static
 * field. The two string properties read back as null when unset. The five value-type properties
 * unwrap nullable backing fields, so each must be assigned before it is read.
 */
using System;
using PBBase;

namespace PackPkCharm
{
///<summary>魅力 - 魅力排行榜</summary> 
public class CharmRank : PBBase.IPBData
{
#region 定义字段
	/// <summary>
	/// Null until the first GetPBMsgInfo call; after that, every call returns this same instance.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo;
	///<summary>奖品唯一标示</summary> 
	private string _unique_key;
	///<summary>昵称</summary> 
	private string _nick;
	///<summary>性别</summary> 
	private byte? _gender;
	///<summary>职业</summary> 
	private byte? _prof;
	///<summary>排名</summary> 
	private int? _rank;
	///<summary>魅力值</summary> 
	private int? _charm_value;
	///<summary>玩家gcid</summary> 
	private UInt64? _gcid;
#endregion

#region 属性
	///<summary>奖品唯一标示</summary> 
	public string unique_key
	{ 
		// The string is stored exactly as given, and null is returned when nothing has been set.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _unique_key;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_unique_key = value;}
	}
	///<summary>昵称</summary> 
	public string nick
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _nick;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_nick = value;}
	}
	///<summary>性别</summary> 
	public byte gender
	{ 
		// Throws InvalidOperationException if read before assignment; prof, rank, charm_value and
		// gcid follow the same rule.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _gender.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_gender = value;}
	}
	///<summary>职业</summary> 
	public byte prof
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _prof.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_prof = value;}
	}
	///<summary>排名</summary> 
	public int rank
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _rank.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_rank = value;}
	}
	///<summary>魅力值</summary> 
	public int charm_value
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _charm_value.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_charm_value = value;}
	}
	///<summary>玩家gcid</summary> 
	public UInt64 gcid
	{ 
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return _gcid.Value;}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set{_gcid = value;}
	}
 #endregion
 #region 函数
	/// <summary>
	/// The constructor sets nothing, so a new entry keeps all seven backing fields null until its
	/// setters run.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public CharmRank()
	{
	}


	///<summary>取得协议消息结构</summary> 
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	public static CPBMessageInfo GetPBMsgInfo()
	{
		CPBFieldInfo field_info;
		// The first caller builds and stores the table, and later callers reuse it.
		if (gs_PBMsgInfo == null)
		{
		gs_PBMsgInfo = new CPBMessageInfo();

		gs_PBMsgInfo.strMsgName = "com.mirerex.pkgame.proto.CharmRank";
		gs_PBMsgInfo.strPkgName = "PackPkCharm";

		// Every field here passes false for both the third and fourth boolean arguments; the
		// seventh argument follows the CLR type, 20 for string, 14 for byte, 12 for int and 19 for
		// UInt64.
		field_info = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), 20, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(3, "gender", false, false, null, typeof(byte), 14, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(4, "prof", false, false, null, typeof(byte), 14, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(5, "rank", false, false, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		field_info = new CPBFieldInfo(6, "charm_value", false, false, null, typeof(int), 12, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		// gcid is registered as UInt64 to match the ulong property, while rank and charm_value
		// above use int.
		field_info = new CPBFieldInfo(7, "gcid", false, false, null, typeof(UInt64), 19, false, false); gs_PBMsgInfo.AddFldInfo(field_info); 
		gs_PBMsgInfo.AddFldInfoFinished();
		// Set after AddFldInfoFinished, recording CharmRank as the type tied to this table.
		gs_PBMsgInfo.tpCreateMsg = typeof(CharmRank);
		}

		return gs_PBMsgInfo;
	}
#endregion
}
}
