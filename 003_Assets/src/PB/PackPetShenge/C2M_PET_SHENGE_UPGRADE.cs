/*
 * Has the same two INT32 fields, numbers and names as C2M_PET_SHENGE_JIHUO, but its descriptor
 * registers under its own message name and type. GetPBMsgInfo fills that descriptor once and then
 * returns it.
 */
using System;
using PBBase;

namespace PackPetShenge
{
public class C2M_PET_SHENGE_UPGRADE: IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;

	private int? _ch_pet_id;
	private int? _order_by;
	// C2M_PET_SHENGE_UPGRADE
	public C2M_PET_SHENGE_UPGRADE()
	{
		InitDefault();
	}
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (null == gs_PBMsgInfo)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackPetShenge";
			gs_PBMsgInfo.strMsgName = "C2M_PET_SHENGE_UPGRADE";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_SHENGE_UPGRADE);
			CPBFieldInfo fld = null;
			fld = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	public int ch_pet_id
	{
		get
		{
			// Each getter casts its nullable field, so a value that is still null makes the read
			// throw InvalidOperationException.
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
}
}
