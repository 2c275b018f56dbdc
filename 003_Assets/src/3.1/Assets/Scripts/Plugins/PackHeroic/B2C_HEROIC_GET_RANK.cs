/*
 * Describes a message with a list of HeroicRank entries and two integers. On the first call,
 * GetPBMsgInfo builds a shared descriptor naming the type, the message, the package and each
 * field, and every later call returns that same instance.
 */
namespace PackHeroic
{
using System.Collections.Generic;

// PBBase
using PBBase;

public class B2C_HEROIC_GET_RANK : PBBase.IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo()
	{
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HEROIC_GET_RANK);
			gs_PBMsgInfo.strMsgName = "B2C_HEROIC_GET_RANK";
			gs_PBMsgInfo.strPkgName = "PackHeroic";
			CPBFieldInfo fldInfo = null;
			// Asks HeroicRank for its own descriptor here, so that nested descriptor is built
			// before this list field is added.
			fldInfo = new CPBFieldInfo(1, "ranks", true, true, PackHeroic.HeroicRank.GetPBMsgInfo(),typeof(List<HeroicRank>),21,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(2, "max_gate", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(3, "self_rank", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	public List<HeroicRank> ranks
	{
		 get{
			 return _ranks;
		 }
		 set{
			_ranks = value;
		 }
	}
	
	public int max_gate
	{
		 get{
			 // Reading this before any assignment throws InvalidOperationException, because the
			 // nullable backing field is still empty; self_rank behaves the same way.
			 return _max_gate.Value;
		 }
		 set{
			_max_gate = value;
		 }
	}
	
	public int self_rank
	{
		 get{
			 return _self_rank.Value;
		 }
		 set{
			_self_rank = value;
		 }
	}
	
	/// <summary>
	/// Starts as an empty list, so ranks is non-null until something assigns null.
	/// </summary>
	private List<HeroicRank> _ranks = new List<HeroicRank>();
	private int? _max_gate;
	private int? _self_rank;
}
}
