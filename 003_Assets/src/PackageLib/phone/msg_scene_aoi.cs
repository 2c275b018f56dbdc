/*
 * Declares four message classes in the PackAoi package for the PBBase message layer. Each class
 * builds one static CPBMessageInfo the first time GetPBMsgInfo runs. It adds its field descriptors
 * in field-number order, calls AddFldInfoFinished, and records its own type in tpCreateMsg. Its
 * properties wrap nullable backing fields. C2M_SCENE_WANFA_AOI_DATA_GET carries a list of ids.
 * M2C_SCENE_WANFA_AOI_DATA_GET carries a list of WanfaAoiObjData, and it links that class's
 * descriptor into its own.
 */
using System;
using System.Collections.Generic;
using PBBase;

 namespace PackAoi{
//game object appear msg
public class M2C_SCENE_OBJ_APPEAR_UPDATE : IPBData{
	/// <summary>
	/// Shared by every instance of this class; it stays null until the first GetPBMsgInfo call
	/// fills it, and later calls return the same object.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo(){
		// Only the first call builds the descriptor; afterwards this test is false and the cached
		// object is returned unchanged.
		if (gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "M2C_SCENE_OBJ_APPEAR_UPDATE";
			gs_PBMsgInfo.strPkgName = "PackAoi";
			CPBFieldInfo tmp_info;
			// Each CPBFieldInfo pairs a field number with its name, CLR type and PBMSG_DATATYPE.
			// Here the fourth argument is false only for aoi_id and aoi_type, the two fields whose
			// getters unwrap with .Value; the other five pass true and expose nullable getters.
			tmp_info = new CPBFieldInfo(1,"aoi_id",false, false, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(2,"aoi_type",false, false, null, typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(3,"zhenying",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(4,"speed",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(5,"hp",false, true, null, typeof(Int64),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(6,"hp2",false, true, null, typeof(Int64),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(7,"hp3",false, true, null, typeof(Int64),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			// All AddFldInfo calls come before AddFldInfoFinished, and tpCreateMsg is set only
			// after that, so a field added after this line would not be in the finished
			// descriptor.
			gs_PBMsgInfo.AddFldInfoFinished();
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_OBJ_APPEAR_UPDATE);
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// The getter reads _aoi_id.Value, so reading aoi_id before it is set throws
	/// InvalidOperationException, while the setter takes a plain Int32.
	/// </summary>
	public Int32 aoi_id{
		set{_aoi_id = value;}
		get{return _aoi_id.Value;}
	}
	public byte aoi_type{
		set{_aoi_type = value;}
		get{return _aoi_type.Value;}
	}
	/// <summary>
	/// Optional fields return the nullable itself, so a field that was never set reads as null
	/// rather than 0; callers check HasValue before use.
	/// </summary>
	public Int32? zhenying{
		set{_zhenying = value;}
		get{return _zhenying;}
	}
	public Int32? speed{
		set{_speed = value;}
		get{return _speed;}
	}
	public Int64? hp{
		set{_hp = value;}
		get{return _hp;}
	}
	public Int64? hp2{
		set{_hp2 = value;}
		get{return _hp2;}
	}
	public Int64? hp3{
		set{_hp3 = value;}
		get{return _hp3;}
	}
	//============================================================
	private Int32? _aoi_id;
	/// <summary>
	/// Backing fields are nullable even where the property is not, so an unset value stays
	/// distinguishable from a zero value.
	/// </summary>
	private byte? _aoi_type;
	private Int32? _zhenying;
	private Int32? _speed;
	private Int64? _hp;
	private Int64? _hp2;
	private Int64? _hp3;
}

//game object information struct
public class WanfaAoiObjData : IPBData{
	/// <summary>
	/// A separate cache from the one in M2C_SCENE_OBJ_APPEAR_UPDATE; each message class owns its
	/// own descriptor.
	/// </summary>
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo(){
		if (gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "WanfaAoiObjData";
			gs_PBMsgInfo.strPkgName = "PackAoi";
			CPBFieldInfo tmp_info;
			// Only aoi_id, field 1, passes false in the fourth argument; fields 2 to 14 pass true
			// and match the nullable getters below.
			tmp_info = new CPBFieldInfo(1,"aoi_id",false, false, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(2,"score",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(3,"kill_num",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(4,"redname_status",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(5,"safe_mode",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(6,"star_num",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			// typeof(System.Single) is the same type as the float used by the virus_speed and
			// virus_value properties, paired with PBDT_FLOAT.
			tmp_info = new CPBFieldInfo(7,"virus_speed",false, true, null, typeof(System.Single),(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(8,"virus_value",false, true, null, typeof(System.Single),(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			// virus_tm is the one unsigned field here, UInt32 with PBDT_UINT32, so negative values
			// cannot be set through its property.
			tmp_info = new CPBFieldInfo(9,"virus_tm",false, true, null, typeof(UInt32),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(10,"shengcun_prof",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(11,"is_zombie",false, true, null, typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(12,"group_id",false, true, null, typeof(Int32),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(13,"is_wabao",false, true, null, typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			tmp_info = new CPBFieldInfo(14,"is_caiji",false, true, null, typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			gs_PBMsgInfo.AddFldInfoFinished();
			gs_PBMsgInfo.tpCreateMsg = typeof(WanfaAoiObjData);
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// Same rule as in the appear update: reading aoi_id before it has been set throws.
	/// </summary>
	public Int32 aoi_id{
		set{_aoi_id = value;}
		get{return _aoi_id.Value;}
	}
	public Int32? score{
		set{_score = value;}
		get{return _score;}
	}
	public Int32? kill_num{
		set{_kill_num = value;}
		get{return _kill_num;}
	}
	public Int32? redname_status{
		set{_redname_status = value;}
		get{return _redname_status;}
	}
	public Int32? safe_mode{
		set{_safe_mode = value;}
		get{return _safe_mode;}
	}
	public Int32? star_num{
		set{_star_num = value;}
		get{return _star_num;}
	}
	public float? virus_speed{
		set{_virus_speed = value;}
		get{return _virus_speed;}
	}
	public float? virus_value{
		set{_virus_value = value;}
		get{return _virus_value;}
	}
	public UInt32? virus_tm{
		set{_virus_tm = value;}
		get{return _virus_tm;}
	}
	public Int32? shengcun_prof{
		set{_shengcun_prof = value;}
		get{return _shengcun_prof;}
	}
	public bool? is_zombie{
		set{_is_zombie = value;}
		get{return _is_zombie;}
	}
	public Int32? group_id{
		set{_group_id = value;}
		get{return _group_id;}
	}
	public bool? is_wabao{
		set{_is_wabao = value;}
		get{return _is_wabao;}
	}
	public bool? is_caiji{
		set{_is_caiji = value;}
		get{return _is_caiji;}
	}
	//============================================================
	private Int32? _aoi_id;
	private Int32? _score;
	private Int32? _kill_num;
	private Int32? _redname_status;
	private Int32? _safe_mode;
	private Int32? _star_num;
	private float? _virus_speed;
	private float? _virus_value;
	private UInt32? _virus_tm;
	private Int32? _shengcun_prof;
	private bool? _is_zombie;
	private Int32? _group_id;
	private bool? _is_wabao;
	private bool? _is_caiji;
}

public class C2M_SCENE_WANFA_AOI_DATA_GET : IPBData{
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo(){
		if (gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "C2M_SCENE_WANFA_AOI_DATA_GET";
			gs_PBMsgInfo.strPkgName = "PackAoi";
			CPBFieldInfo tmp_info;
			// The third and fourth arguments are both true for this list field. The
			// nested-descriptor argument is null because each element is a plain Int32 tagged
			// PBDT_INT32.
			tmp_info = new CPBFieldInfo(1,"aoi_ids",true, true, null, typeof(List<Int32>),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			gs_PBMsgInfo.AddFldInfoFinished();
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_WANFA_AOI_DATA_GET);
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// The getter returns the stored list reference itself, and _aoi_ids starts as null, so a
	/// caller must assign a list before adding ids.
	/// </summary>
	public List<Int32> aoi_ids{
		get{return _aoi_ids;}
		set{_aoi_ids = value;}
	}
	//============================================================
	private List<Int32> _aoi_ids;
}

//server respond object information
public class M2C_SCENE_WANFA_AOI_DATA_GET : IPBData{
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo(){
		if (gs_PBMsgInfo == null){
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "M2C_SCENE_WANFA_AOI_DATA_GET";
			gs_PBMsgInfo.strPkgName = "PackAoi";
			CPBFieldInfo tmp_info;
			// Calling WanfaAoiObjData.GetPBMsgInfo() here builds and finishes the element
			// descriptor first if needed, so it is complete before this outer descriptor is
			// finished. Its elements are typed PBDT_MESSAGE.
			tmp_info = new CPBFieldInfo(1,"aoi_objs",true, true, WanfaAoiObjData.GetPBMsgInfo(), typeof(List<WanfaAoiObjData>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
			gs_PBMsgInfo.AddFldInfo(tmp_info);
			gs_PBMsgInfo.AddFldInfoFinished();
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_WANFA_AOI_DATA_GET);
		}
		return gs_PBMsgInfo;
	}

	/// <summary>
	/// Starts as null like aoi_ids. Each element's aoi_id getter throws if that element never
	/// received an aoi_id.
	/// </summary>
	public List<WanfaAoiObjData> aoi_objs{
		get{return _aoi_objs;}
		set{_aoi_objs = value;}
	}
	//============================================================
	private List<WanfaAoiObjData> _aoi_objs;
}
}
