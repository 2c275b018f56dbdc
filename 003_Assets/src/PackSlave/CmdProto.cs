#pragma warning disable 414

using System.Collections.Generic;
using PBBase;
namespace PackSlave
{
public class M2C_SLAVE_GET_SLAVE_INFO:IPBData
{
	 /// <summary>
	 /// Shared by every instance and null until the first GetPBMsgInfo call fills it.
	 /// </summary>
	 private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	 /// <summary>
	 /// Not set by the constructor, so it stays null until assigned.
	 /// </summary>
	 private CharacterSlave _slave_info;
	public M2C_SLAVE_GET_SLAVE_INFO()
	{
	}
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		PBBase.CPBFieldInfo _fld_info;
		// The null check makes the body run once, so later calls return the same cached object.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackSlave";
			gs_PBMsgInfo.strMsgName = "M2C_SLAVE_GET_SLAVE_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_GET_SLAVE_INFO);
			// Field 1 is a single nested message. Calling CharacterSlave.GetPBMsgInfo here builds
			// or reuses that type's descriptor before this one is finished.
			_fld_info = new PBBase.CPBFieldInfo(1, "slave_info", false, false, CharacterSlave.GetPBMsgInfo(), typeof(CharacterSlave), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			// Called after every AddFldInfo, so the descriptor is completed only once it holds its
			// full field set.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	//============================  attribute definition  ==========================
	public CharacterSlave slave_info
	{
		get
		{
			return _slave_info;
		}
		set
		{
			_slave_info = value;
		}
	}
}//end class M2C_SLAVE_GET_SLAVE_INFO


public class C2M_SLAVE_GET_MY_LOSER:IPBData
{
	 private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	public C2M_SLAVE_GET_MY_LOSER()
	{
	}
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		// This message has no fields, so the descriptor is completed right after its names and
		// type are set.
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackSlave";
			gs_PBMsgInfo.strMsgName = "C2M_SLAVE_GET_MY_LOSER";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_GET_MY_LOSER);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	//============================  attribute definition  ==========================
}//end class C2M_SLAVE_GET_MY_LOSER


public class M2C_SLAVE_GET_MY_LOSER:IPBData
{
	 private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	 /// <summary>
	 /// Starts null rather than as an empty list, so readers should check for null.
	 /// </summary>
	 private List<SlaveLoser> _arr_loser;
	public M2C_SLAVE_GET_MY_LOSER()
	{
	}
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		PBBase.CPBFieldInfo _fld_info;
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackSlave";
			gs_PBMsgInfo.strMsgName = "M2C_SLAVE_GET_MY_LOSER";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_GET_MY_LOSER);
			// A list field passes the element descriptor (SlaveLoser) alongside the
			// List<SlaveLoser> type, with both flag arguments set to true, unlike the single
			// message in M2C_SLAVE_GET_SLAVE_INFO.
			_fld_info = new PBBase.CPBFieldInfo(1, "arr_loser", true, true, SlaveLoser.GetPBMsgInfo(), typeof(List<SlaveLoser>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}//end Function
	//============================  attribute definition  ==========================
	public List<SlaveLoser> arr_loser
	{
		get
		{
			return _arr_loser;
		}
		set
		{
			_arr_loser = value;
		}
	}
}//end class M2C_SLAVE_GET_MY_LOSER


public class C2M_SLAVE_GET_GANG_MEMBER:IPBData
{
	 private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	public C2M_SLAVE_GET_GANG_MEMBER()
	{
	}
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackSlave";
			gs_PBMsgInfo.strMsgName = "C2M_SLAVE_GET_GANG_MEMBER";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_GET_GANG_MEMBER);
			// Same empty-field pattern as C2M_SLAVE_GET_MY_LOSER.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}//end Function
	//============================  attribute definition  ==========================
}//end class C2M_SLAVE_GET_GANG_MEMBER


public class M2C_SLAVE_GET_GANG_MEMBER:IPBData
{
	 private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	 private List<GangMemberData> _arr_gang_member;
	public M2C_SLAVE_GET_GANG_MEMBER()
	{
	}
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		PBBase.CPBFieldInfo _fld_info;
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackSlave";
			gs_PBMsgInfo.strMsgName = "M2C_SLAVE_GET_GANG_MEMBER";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_GET_GANG_MEMBER);
			// Same list pattern as arr_loser, with GangMemberData as the element descriptor.
			_fld_info = new PBBase.CPBFieldInfo(1, "arr_gang_member", true, true, GangMemberData.GetPBMsgInfo(), typeof(List<GangMemberData>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}//end Function
	//============================  attribute definition  ==========================
	public List<GangMemberData> arr_gang_member
	{
		get
		{
			return _arr_gang_member;
		}
		set
		{
			_arr_gang_member = value;
		}
	}
}//end class M2C_SLAVE_GET_GANG_MEMBER


public class C2M_SLAVE_PK_FINISH:IPBData
{
	 private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	 /// <summary>
	 /// The scalar fields are nullable, so "never set" can be told apart from a default value such
	 /// as 0 or false.
	 /// </summary>
	 private long? _target_cid;
	 private byte? _pk_type;
	 private bool? _is_win;
	 private long? _opponent_cid;
	 private bool? _is_use_gold;
	public C2M_SLAVE_PK_FINISH()
	{
	}
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		PBBase.CPBFieldInfo _fld_info;
		if (gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackSlave";
			gs_PBMsgInfo.strMsgName = "C2M_SLAVE_PK_FINISH";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_PK_FINISH);
			// Fields 1 to 4 pass null as the nested descriptor because they are plain values, each
			// paired with its CLR type.
			_fld_info = new PBBase.CPBFieldInfo(1, "target_cid", false, false, null, typeof(long), 13, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			_fld_info = new PBBase.CPBFieldInfo(2, "pk_type", false, false, null, typeof(byte), 14, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			_fld_info = new PBBase.CPBFieldInfo(3, "is_win", false, false, null, typeof(bool), 17, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			_fld_info = new PBBase.CPBFieldInfo(4, "opponent_cid", false, false, null, typeof(long), 13, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			// Field 5 differs from fields 1 to 4 only in its fourth argument being true, and it
			// alone is exposed as bool? below.
			_fld_info = new PBBase.CPBFieldInfo(5, "is_use_gold", false, true, null, typeof(bool), 17, false, false);
			gs_PBMsgInfo.AddFldInfo(_fld_info);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}//end Function
	//============================  attribute definition  ==========================
	public long target_cid
	{
		get
		{
			// Reading .Value on an unset field throws InvalidOperationException, so target_cid
			// must be assigned before it is read. The same applies to pk_type, is_win and
			// opponent_cid.
			return _target_cid.Value;
		}
		set
		{
			// The setter wraps the value, so after any assignment, even of 0, the getter returns
			// that value instead of throwing.
			_target_cid = (long?)value;
		}
	}//end attribute target_cid
	public byte pk_type
	{
		get
		{
			return _pk_type.Value;
		}
		set
		{
			_pk_type = (byte?)value;
		}
	}//end attribute pk_type
	public bool is_win
	{
		get
		{
			return _is_win.Value;
		}
		set
		{
			_is_win = (bool?)value;
		}
	}//end attribute is_win
	public long opponent_cid
	{
		get
		{
			return _opponent_cid.Value;
		}
		set
		{
			_opponent_cid = (long?)value;
		}
	}//end attribute opponent_cid
	/// <summary>
	/// Unlike the four properties above, this one passes the nullable value through, so reading it
	/// when unset returns null instead of throwing.
	/// </summary>
	public bool? is_use_gold
	{
		get
		{
			return _is_use_gold;
		}
		set
		{
			_is_use_gold = value;
		}
	}
}//end class C2M_SLAVE_PK_FINISH
}//end Namespace
