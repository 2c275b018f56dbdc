/*
 * Describes a message holding one EquipIdNum reward from the PackRedGodd package and an integer
 * position. Its descriptor is built lazily on the first GetPBMsgInfo call.
 */
namespace PackHeroic
{

// PBBase
using PBBase;

public class M2C_HEROIC_GET_GOLD_REWARD : PBBase.IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HEROIC_GET_GOLD_REWARD);
			gs_PBMsgInfo.strMsgName = "M2C_HEROIC_GET_GOLD_REWARD";
			gs_PBMsgInfo.strPkgName = "PackHeroic";
			CPBFieldInfo fldInfo = null;
			// Declared with the single EquipIdNum type rather than a list. Its descriptor is
			// fetched first, so it exists before this field is added.
			fldInfo = new CPBFieldInfo(1, "rewards", false, false, PackRedGodd.EquipIdNum.GetPBMsgInfo(),typeof(PackRedGodd.EquipIdNum),21,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(2, "pos", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	public PackRedGodd.EquipIdNum rewards
	{
		 get{
			 return _rewards;
		 }
		 set{
			_rewards = value;
		 }
	}
	
	public int pos
	{
		 get{
			 // Throws InvalidOperationException if pos was never set.
			 return _pos.Value;
		 }
		 set{
			_pos = value;
		 }
	}
	
	/// <summary>
	/// Null until assigned, unlike the rank list, which starts empty.
	/// </summary>
	private PackRedGodd.EquipIdNum _rewards;
	private int? _pos;
}
}
