/*
 * Declares the message types of the PackPetEvo package, each a plain data holder implementing
 * IPBData that pairs with a cached field description used by the PBBase layer. Each class's static
 * GetPBMsgInfo builds one CPBMessageInfo the first time it is called and keeps it in that class's
 * own static field, so later calls get the same object. The description records the package name,
 * the message name, the type to instantiate and an ordered list of numbered fields. Scalar values
 * are kept in Nullable backing fields, so an unset field is told apart from zero or false. List
 * and Hashtable values are plain references that stay null until assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBBase;

namespace PackPetEvo
{
	
	
/// <summary>
/// Message with two Int32 fields, bar_id numbered 1 and evo_id numbered 2.
/// </summary>
public class M2C_PET_EVO_NODE_USE : PBBase.IPBData 
{
	#region Constructor
	
	public M2C_PET_EVO_NODE_USE()
	{
	}
	
	#endregion
	
	#region IPBData Members

	/// <summary>
	/// Builds this type's description on first use and caches it, so every caller shares one
	/// instance rather than rebuilding the field list.
	/// </summary>
	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		// Once the cache is filled, later calls return at this point and never reach the field
		// registration below.
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_NODE_USE";
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_NODE_USE);
		
		// Field numbers, names and CLR types registered here must match the properties below; the
		// numbers 1 and 2 follow the order of the AddFldInfo calls.
		oFldInfo = new CPBFieldInfo(1, "bar_id", false, false, null, typeof(Int32), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		oFldInfo = new CPBFieldInfo(2, "evo_id", false, false, null, typeof(Int32), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		// Called once, after the last field has been added and before the description is returned,
		// so callers never receive a partly filled field list.
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	/// <summary>
	/// Reading .Value on an empty Nullable throws InvalidOperationException, so reading bar_id on a
	/// fresh instance, or on one where it was never set, throws instead of returning 0.
	/// </summary>
	public System.Int32 bar_id
	{
		get
		{
			return _bar_id.Value;
		}
		set
		{
			_bar_id = value;
		}
	}
	public System.Int32 evo_id
	{
		get
		{
			return _evo_id.Value;
		}
		set
		{
			_evo_id = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	/// <summary>
	/// Nullable keeps "never assigned" separate from an assigned 0.
	/// </summary>
	private System.Nullable<Int32> _bar_id;
	private System.Nullable<Int32> _evo_id;

	#endregion Field Definition
};



/// <summary>
/// Message carrying a single Int32 field, ch_equip_id, numbered 1.
/// </summary>
public class C2M_PET_EVO_STRONG : PBBase.IPBData 
{
	#region Constructor
	
	public C2M_PET_EVO_STRONG()
	{
	}
	
	#endregion
	
	#region IPBData Members

	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_STRONG";
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_STRONG);
		
		oFldInfo = new CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(Int32), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	/// <summary>
	/// Throws InvalidOperationException if read before a value is assigned, because it reads
	/// .Value.
	/// </summary>
	public System.Int32 ch_equip_id
	{
		get
		{
			return _ch_equip_id.Value;
		}
		set
		{
			_ch_equip_id = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private System.Nullable<Int32> _ch_equip_id;

	#endregion Field Definition
};



/// <summary>
/// Message carrying a single Boolean field, is_suc, registered with a different type code from the
/// Int32 fields in this file.
/// </summary>
public class M2C_PET_EVO_STRONG : PBBase.IPBData 
{
	#region Constructor
	
	public M2C_PET_EVO_STRONG()
	{
	}
	
	#endregion
	
	#region IPBData Members

	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_STRONG";
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_STRONG);
		
		oFldInfo = new CPBFieldInfo(1, "is_suc", false, false, null, typeof(Boolean), 17, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	/// <summary>
	/// An unset is_suc throws when read rather than reading as false, since the getter goes through
	/// .Value.
	/// </summary>
	public System.Boolean is_suc
	{
		get
		{
			return _is_suc.Value;
		}
		set
		{
			_is_suc = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private System.Nullable<Boolean> _is_suc;

	#endregion Field Definition
};



/// <summary>
/// Has the same layout as C2M_PET_EVO_STRONG: one Int32 ch_equip_id at field number 1.
/// </summary>
public class C2M_PET_EVO_TUPO : PBBase.IPBData 
{
	#region Constructor
	
	public C2M_PET_EVO_TUPO()
	{
	}
	
	#endregion
	
	#region IPBData Members

	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_TUPO";
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_TUPO);
		
		oFldInfo = new CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(Int32), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	public System.Int32 ch_equip_id
	{
		get
		{
			return _ch_equip_id.Value;
		}
		set
		{
			_ch_equip_id = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private System.Nullable<Int32> _ch_equip_id;

	#endregion Field Definition
};



/// <summary>
/// Has the same single field as C2M_PET_EVO_TUPO but keeps its own separate cached description.
/// </summary>
public class M2C_PET_EVO_TUPO : PBBase.IPBData 
{
	#region Constructor
	
	public M2C_PET_EVO_TUPO()
	{
	}
	
	#endregion
	
	#region IPBData Members

	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_TUPO";
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_TUPO);
		
		oFldInfo = new CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(Int32), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	public System.Int32 ch_equip_id
	{
		get
		{
			return _ch_equip_id.Value;
		}
		set
		{
			_ch_equip_id = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private System.Nullable<Int32> _ch_equip_id;

	#endregion Field Definition
};



/// <summary>
/// Message whose two fields are collections: a list of Int32 ids and a Hashtable.
/// </summary>
public class C2M_PET_EVO_SPLIT : PBBase.IPBData 
{
	#region Constructor
	
	public C2M_PET_EVO_SPLIT()
	{
	}
	
	#endregion
	
	#region IPBData Members

	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_SPLIT";
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_SPLIT);
		
		// The list field passes different boolean flags from the scalar fields; its registered
		// type is List<Int32>, matching the property.
		oFldInfo = new CPBFieldInfo(1, "ch_equip_ids", true, true, null, typeof(System.Collections.Generic.List<Int32>), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		oFldInfo = new CPBFieldInfo(2, "jihuo_equips", false, true, null, typeof(System.Collections.Hashtable), 12, true, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	/// <summary>
	/// Unlike the scalar properties, this getter does not throw when unset and returns null
	/// instead; the setter stores the given list reference as is.
	/// </summary>
	public System.Collections.Generic.List<Int32> ch_equip_ids
	{
		get
		{
			return _ch_equip_ids;
		}
		set
		{
			_ch_equip_ids = value;
		}
	}
	/// <summary>
	/// Returns null until assigned; the setter keeps the caller's Hashtable reference.
	/// </summary>
	public System.Collections.Hashtable jihuo_equips
	{
		get
		{
			return _jihuo_equips;
		}
		set
		{
			_jihuo_equips = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private System.Collections.Generic.List<Int32> _ch_equip_ids;
	private System.Collections.Hashtable _jihuo_equips;

	#endregion Field Definition
};



/// <summary>
/// Message with three fields: ch_equip_ids as 1, chip_num as 2 and jihuo_equips as 3, so
/// jihuo_equips has a different field number here than in C2M_PET_EVO_SPLIT, where it is 2.
/// </summary>
public class M2C_PET_EVO_SPLIT : PBBase.IPBData 
{
	#region Constructor
	
	public M2C_PET_EVO_SPLIT()
	{
	}
	
	#endregion
	
	#region IPBData Members

	public static CPBMessageInfo GetPBMsgInfo()
	{
		bool bCreateMsgInfo = (gs_PBMsgInfo == null);
		if (!bCreateMsgInfo)
			return gs_PBMsgInfo;
		gs_PBMsgInfo = new CPBMessageInfo();
		CPBFieldInfo oFldInfo;

		gs_PBMsgInfo.strPkgName = "PackPetEvo";
		gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_SPLIT";
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_SPLIT);
		
		oFldInfo = new CPBFieldInfo(1, "ch_equip_ids", true, true, null, typeof(System.Collections.Generic.List<Int32>), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		// chip_num is registered between the two collection fields, which places it at number 2
		// and shifts jihuo_equips to 3.
		oFldInfo = new CPBFieldInfo(2, "chip_num", false, false, null, typeof(Int32), 12, false, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		oFldInfo = new CPBFieldInfo(3, "jihuo_equips", false, true, null, typeof(System.Collections.Hashtable), 12, true, false);
		gs_PBMsgInfo.AddFldInfo(oFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
		return gs_PBMsgInfo;
	}
	
	#endregion

	#region Field Property
	public System.Collections.Generic.List<Int32> ch_equip_ids
	{
		get
		{
			return _ch_equip_ids;
		}
		set
		{
			_ch_equip_ids = value;
		}
	}
	/// <summary>
	/// Throws InvalidOperationException if read while unset, because it reads _chip_num.Value.
	/// </summary>
	public System.Int32 chip_num
	{
		get
		{
			return _chip_num.Value;
		}
		set
		{
			_chip_num = value;
		}
	}
	public System.Collections.Hashtable jihuo_equips
	{
		get
		{
			return _jihuo_equips;
		}
		set
		{
			_jihuo_equips = value;
		}
	}
	#endregion Field Property
	#region Field Definition

	/// <summary>
	/// Static per class, so every message type here fills and keeps its own description regardless
	/// of the others.
	/// </summary>
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private System.Collections.Generic.List<Int32> _ch_equip_ids;
	private System.Nullable<Int32> _chip_num;
	private System.Collections.Hashtable _jihuo_equips;

	#endregion Field Definition
};


}
