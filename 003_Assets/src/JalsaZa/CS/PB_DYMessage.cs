/*
 * Defines the message types for the yalong feature, which the PBBase serializer handles through
 * IPBData. On the first call to its static GetPBMsgInfo, each class builds a CPBMessageInfo
 * holding its package name, message name, the type to instantiate, and one CPBFieldInfo per field
 * with field number, CLR type and wire data type. It then caches that descriptor in a static
 * field. Scalar properties sit on nullable backing fields, so a field never assigned stays null
 * rather than 0. List properties hold plain List references. M2C_YALONG_GET_INFO embeds the
 * ChYalong and Possess descriptors, so building it builds or fetches those first.
 */
using System; namespace PackYalong { using PBBase; using System.Collections.Generic;
/// <summary>[亚龙]亚龙信息</summary>
public class Possess :IPBData{
	/// <summary>
	/// Cached descriptor. It is null until the first GetPBMsgInfo call fills it, and after that
	/// every call returns the same instance.
	/// </summary>
	static CPBMessageInfo gs_PBMsgInfo = null;
	public Possess(){}
	public static CPBMessageInfo GetPBMsgInfo(){
		CPBFieldInfo t_FldInfo = null;
		// Only the first call builds the descriptor. Field numbers 1 through 7 are added in order,
		// all as int32 scalars, and AddFldInfoFinished is called once, after the last field is
		// added.
		if(gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			// Every message here passes the same argument for its package name, so they all share
			// one package. The message name argument differs per class.
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198264);
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198388);
			gs_PBMsgInfo.tpCreateMsg = typeof(Possess);
			// The arguments are: field number, field name, two flags left false for a scalar, no
			// nested descriptor, CLR type int and wire type int32, then two more false flags.
			t_FldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(3,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(4,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36814),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(5,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42812),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(6,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92748),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(7,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22600),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	#region Fields
	/// <summary>
	/// Backing fields are nullable. If a field is never assigned, its getter's .Value throws
	/// InvalidOperationException instead of returning 0, so read only the fields that were set.
	/// </summary>
	private int? _sort_id ;
	public int sort_id{
		get{ return _sort_id.Value; }
		set{ _sort_id = value; }
	} // end property

	private int? _id ;
	public int id{
		get{ return _id.Value; }
		set{ _id = value; }
	} // end property

	private int? _level ;
	public int level{
		get{ return _level.Value; }
		set{ _level = value; }
	} // end property

	private int? _exp ;
	public int exp{
		get{ return _exp.Value; }
		set{ _exp = value; }
	} // end property

	private int? _total_exp ;
	public int total_exp{
		get{ return _total_exp.Value; }
		set{ _total_exp = value; }
	} // end property

	private int? _open_level ;
	public int open_level{
		get{ return _open_level.Value; }
		set{ _open_level = value; }
	} // end property

	private int? _fight_capacity ;
	public int fight_capacity{
		get{ return _fight_capacity.Value; }
		set{ _fight_capacity = value; }
	} // end property

	#endregion

} // end class Possess

} // end namespace PackYalong

namespace PackYalong { using PBBase; using System.Collections.Generic;
/// <summary>[亚龙]获取玩家亚龙信息</summary>
public class M2C_YALONG_GET_INFO :IPBData{
	static CPBMessageInfo gs_PBMsgInfo = null;
	public M2C_YALONG_GET_INFO(){}
	public static CPBMessageInfo GetPBMsgInfo(){
		CPBFieldInfo t_FldInfo = null;
		if(gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198264);
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198406);
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YALONG_GET_INFO);
			// Field 1 is a list of ChYalong messages. Both leading flags are true, as on every
			// List-typed field in these messages, and ChYalong's own descriptor is passed in, so
			// it is obtained before this descriptor is finished.
			t_FldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198448),true,true,ChYalong.GetPBMsgInfo(),typeof(List<ChYalong>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198466),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			// Field 3 calls Possess.GetPBMsgInfo(), which builds the Possess descriptor on first
			// use and otherwise returns the cached one.
			t_FldInfo = new CPBFieldInfo(3,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198486),true,true,Possess.GetPBMsgInfo(),typeof(List<Possess>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	#region Fields
	/// <summary>
	/// List properties have no nullable wrapper. An unassigned list reads as null, not as an empty
	/// list, and the getter does not throw.
	/// </summary>
	private List<ChYalong> _yalongs;
	public List<ChYalong> yalongs{
		get{ return _yalongs; }
		set{ _yalongs = value; }
	} // end property

	/// <summary>
	/// pos_size is the only scalar in this message and keeps the nullable rule: reading it before
	/// it is set throws.
	/// </summary>
	private int? _pos_size ;
	public int pos_size{
		get{ return _pos_size.Value; }
		set{ _pos_size = value; }
	} // end property

	private List<Possess> _possess;
	public List<Possess> possess{
		get{ return _possess; }
		set{ _possess = value; }
	} // end property

	#endregion

} // end class M2C_YALONG_GET_INFO

} // end namespace PackYalong

namespace PackYalong { using PBBase; using System.Collections.Generic;
/// <summary>[亚龙]新增亚龙</summary>
public class M2C_YALONG_ADD :IPBData{
	static CPBMessageInfo gs_PBMsgInfo = null;
	public M2C_YALONG_ADD(){}
	public static CPBMessageInfo GetPBMsgInfo(){
		CPBFieldInfo t_FldInfo = null;
		if(gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198264);
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198504);
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YALONG_ADD);
			// Same repeated-ChYalong layout as field 1 of M2C_YALONG_GET_INFO, here as the only
			// field and with its own name argument.
			t_FldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198536),true,true,ChYalong.GetPBMsgInfo(),typeof(List<ChYalong>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	#region Fields
	private List<ChYalong> _add_yalongs;
	public List<ChYalong> add_yalongs{
		get{ return _add_yalongs; }
		set{ _add_yalongs = value; }
	} // end property

	#endregion

} // end class M2C_YALONG_ADD

} // end namespace PackYalong

namespace PackYalong { using PBBase; using System.Collections.Generic;
/// <summary>[亚龙]删除亚龙</summary>
public class M2C_YALONG_DEL :IPBData{
	static CPBMessageInfo gs_PBMsgInfo = null;
	public M2C_YALONG_DEL(){}
	public static CPBMessageInfo GetPBMsgInfo(){
		CPBFieldInfo t_FldInfo = null;
		if(gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198264);
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198562);
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YALONG_DEL);
			// A repeated int32 field. The flags are true as on the message lists, but there is no
			// nested descriptor and the element type is plain int.
			t_FldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198594),true,true,null,typeof(List<int>),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	#region Fields
	/// <summary>
	/// Holds the ids carried by this message. It is null until assigned, and an assigned empty list
	/// is a distinct value from null.
	/// </summary>
	private List<int> _del_ch_yalong_ids;
	public List<int> del_ch_yalong_ids{
		get{ return _del_ch_yalong_ids; }
		set{ _del_ch_yalong_ids = value; }
	} // end property

	#endregion

} // end class M2C_YALONG_DEL

} // end namespace PackYalong

namespace PackYalong { using PBBase; using System.Collections.Generic;
/// <summary>[亚龙]玩家操作亚龙上阵</summary>
public class C2M_YALONG_POSSESS :IPBData{
	static CPBMessageInfo gs_PBMsgInfo = null;
	public C2M_YALONG_POSSESS(){}
	public static CPBMessageInfo GetPBMsgInfo(){
		CPBFieldInfo t_FldInfo = null;
		if(gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198264);
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198632);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YALONG_POSSESS);
			// Field 1 passes the same name argument as field 1 of Possess, so both messages give
			// number 1 the same name. Field 2 is the second int32.
			t_FldInfo = new CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			t_FldInfo = new CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(198672),false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(t_FldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	#region Fields
	/// <summary>
	/// As in Possess, each getter throws InvalidOperationException until a value is assigned, so
	/// sort_id and ch_yalong_id must both be set before they are read.
	/// </summary>
	private int? _sort_id ;
	public int sort_id{
		get{ return _sort_id.Value; }
		set{ _sort_id = value; }
	} // end property

	private int? _ch_yalong_id ;
	public int ch_yalong_id{
		get{ return _ch_yalong_id.Value; }
		set{ _ch_yalong_id = value; }
	} // end property

	#endregion

} // end class C2M_YALONG_POSSESS

} // end namespace PackYalong
