/*
 * Reply with three INT32 fields: the pet id, order_by, and old_dress_order_by as field 3.
 * GetPBMsgInfo fills the static descriptor on its first call, adding the fields in number order,
 * and returns the cached descriptor after that.
 */
using System;
using PBBase;

namespace PackPetShenge
{
public class M2C_PET_SHENGE_JIHUO: IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;

	private int? _ch_pet_id;
	private int? _order_by;
	private int? _old_dress_order_by;
	// M2C_PET_SHENGE_JIHUO
	public M2C_PET_SHENGE_JIHUO()
	{
		InitDefault();
	}
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (null == gs_PBMsgInfo)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackPetShenge";
			gs_PBMsgInfo.strMsgName = "M2C_PET_SHENGE_JIHUO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_SHENGE_JIHUO);
			CPBFieldInfo fld = null;
			fld = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(3, "old_dress_order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			// AddFldInfoFinished is called only after all three fields are added, so it sees the
			// complete field list.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	public int ch_pet_id
	{
		get
		{
			return (int)_ch_pet_id;
		}
		set
		{
			_ch_pet_id = value;
		}
	}
	public int order_by
	{
		get
		{
			return (int)_order_by;
		}
		set
		{
			_order_by = value;
		}
	}
	public int old_dress_order_by
	{
		get
		{
			// As with the other two getters, casting a null _old_dress_order_by throws
			// InvalidOperationException, so this value must hold something before it is read.
			return (int)_old_dress_order_by;
		}
		set
		{
			_old_dress_order_by = value;
		}
	}
}
}
