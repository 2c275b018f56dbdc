/*
 * Describes a three-field message: the class keeps its values in nullable or reference backing
 * fields behind plain properties. The static GetPBMsgInfo builds the CPBMessageInfo that ties
 * field numbers 1 to 3 to those property names, CLR types and wire types. The first call, while
 * gs_PBMsgInfo is still null, creates and fills the shared descriptor, and later calls return the
 * cached instance.
 */
using System;
using PBBase;

namespace PackPetRefresh
{
public class C2B_CH_PET_REFRESH_HIT_GOLD_EGG: IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo = null;

	private byte? _egg_type;
	private byte? _multi;
	private string _auto_xianji_types;
	// C2B_CH_PET_REFRESH_HIT_GOLD_EGG
	public C2B_CH_PET_REFRESH_HIT_GOLD_EGG()
	{
		InitDefault();
	}
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (null == gs_PBMsgInfo)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackPetRefresh";
			gs_PBMsgInfo.strMsgName = "C2B_CH_PET_REFRESH_HIT_GOLD_EGG";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CH_PET_REFRESH_HIT_GOLD_EGG);
			CPBFieldInfo fld = null;
			fld = new CPBFieldInfo(1, "egg_type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			fld = new CPBFieldInfo(2, "multi", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			// This entry differs from the two byte fields above only in its fourth argument and
			// its string type.
			fld = new CPBFieldInfo(3, "auto_xianji_types", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
			gs_PBMsgInfo.AddFldInfo(fld);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}
	public byte egg_type
	{
		get
		{
			// If _egg_type is still null, this cast throws InvalidOperationException instead of
			// returning 0.
			return (byte)_egg_type;
		}
		set
		{
			_egg_type = value;
		}
	}
	public byte multi
	{
		get
		{
			return (byte)_multi;
		}
		set
		{
			_multi = value;
		}
	}
	public string auto_xianji_types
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
