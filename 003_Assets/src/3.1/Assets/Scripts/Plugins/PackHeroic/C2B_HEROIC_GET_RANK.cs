/*
 * Describes a message that carries two integers, from and num. Its descriptor is built once, on
 * the first call to GetPBMsgInfo, and every later call reuses it.
 */
namespace PackHeroic
{

// PBBase
using PBBase;

public class C2B_HEROIC_GET_RANK : PBBase.IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HEROIC_GET_RANK);
			gs_PBMsgInfo.strMsgName = "C2B_HEROIC_GET_RANK";
			gs_PBMsgInfo.strPkgName = "PackHeroic";
			CPBFieldInfo fldInfo = null;
			fldInfo = new CPBFieldInfo(1, "from", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(2, "num", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	public int from
	{
		 get{
			 // Throws InvalidOperationException if from was never assigned; num reads the same
			 // way.
			 return _from.Value;
		 }
		 set{
			_from = value;
		 }
	}
	
	public int num
	{
		 get{
			 return _num.Value;
		 }
		 set{
			_num = value;
		 }
	}
	
	/// <summary>
	/// Nullable, so an unset value stays distinct from zero.
	/// </summary>
	private int? _from;
	private int? _num;
}
}
