/*
 * Describes a reply carrying an egg type, a list of PetData, one HitLog and a list of int values.
 * GetPBMsgInfo builds the shared descriptor on its first call and links the nested PetData and
 * HitLog descriptors by calling their own GetPBMsgInfo, so those are built first if needed. The
 * list fields are declared with List types and the INT32 or MESSAGE wire type of their elements.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackPetRefresh
{
public class M2C_CH_PET_REFRESH_HIT_GOLD_EGG: IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;

	private byte? _egg_type;
	/// <summary>
	/// The list and HitLog properties hand out the stored reference itself, so a caller that
	/// changes the returned object changes this message.
	/// </summary>
	private List<PetData> _arr_pet;
	private HitLog _gold_egg_log;
	private List<int> _auto_xianji_types;
	// M2C_CH_PET_REFRESH_HIT_GOLD_EGG
	public M2C_CH_PET_REFRESH_HIT_GOLD_EGG()
	{
		InitDefault();
	}
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (null == gs_PBMsgInfo)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackPetRefresh";
			gs_PBMsgInfo.strMsgName = "M2C_CH_PET_REFRESH_HIT_GOLD_EGG";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_REFRESH_HIT_GOLD_EGG);
			CPBFieldInfo fld = null;
			fld = new CPBFieldInfo(1, "egg_type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(2, "arr_pet", true, true, PetData.GetPBMsgInfo(), typeof(List<PetData>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(3, "gold_egg_log", false, false, HitLog.GetPBMsgInfo(), typeof(HitLog), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(4, "auto_xianji_types", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	public byte egg_type
	{
		get
		{
			// Reading egg_type while _egg_type is null throws InvalidOperationException from the
			// cast.
			return (byte)_egg_type;
		}
		set
		{
			_egg_type = value;
		}
	}
	public List<PetData> arr_pet
	{
		get
		{
			return _arr_pet;
		}
		set
		{
			_arr_pet = value;
		}
	}
	public HitLog gold_egg_log
	{
		get
		{
			return _gold_egg_log;
		}
		set
		{
			_gold_egg_log = value;
		}
	}
	public List<int> auto_xianji_types
	{
		get
		{
			return _auto_xianji_types;
		}
		set
		{
			_auto_xianji_types = value;
		}
	}
}
}
