/*
 * Describes and holds one round's result in PackBestTeam: a round number, a win value and two
 * lists of round_result_member entries, one list per team. GetPBMsgInfo registers four fields,
 * numbered 1 to 4, on first use and caches the descriptor. Both team lists use the same
 * round_result_member descriptor.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackBestTeam {
public class round_result : IPBData{

#region Message Attr
private static CPBMessageInfo gs_PBMsgInfo = null;
public static CPBMessageInfo GetPBMsgInfo() {
	if (gs_PBMsgInfo == null) {
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = @"PackBestTeam";
		gs_PBMsgInfo.strMsgName = @"round_result";
		gs_PBMsgInfo.tpCreateMsg = typeof(round_result);
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			1
			, @"round"
			, false
			, false
			, null
			, typeof(System.Int32)
			, 12
			, false
			, false));
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			2
			, @"win"
			, false
			, false
			, null
			, typeof(System.Int32)
			, 12
			, false
			, false));
		// The first of these two round_result_member.GetPBMsgInfo calls builds the nested
		// descriptor. The second call, for team2_members, gets back the same cached instance.
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			3
			, @"team1_members"
			, true
			, true
			, round_result_member.GetPBMsgInfo()
			, typeof(List<round_result_member>)
			, 21
			, false
			, false));
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			4
			, @"team2_members"
			, true
			, true
			, round_result_member.GetPBMsgInfo()
			, typeof(List<round_result_member>)
			, 21
			, false
			, false));
		gs_PBMsgInfo.AddFldInfoFinished();
	}
	return gs_PBMsgInfo;
}
#endregion

#region Get And Set
private System.Nullable<System.Int32> _round;
public System.Int32 round {
	// Both round and win throw InvalidOperationException when read before being set, while the
	// team lists return null instead.
	get {return _round.Value;}
	set {_round = value;}
}
private System.Nullable<System.Int32> _win;
public System.Int32 win {
	get {return _win.Value;}
	set {_win = value;}
}
private List<round_result_member> _team1_members;
public List<round_result_member> team1_members {
	get {return _team1_members;}
	set {_team1_members = value;}
}
private List<round_result_member> _team2_members;
public List<round_result_member> team2_members {
	get {return _team2_members;}
	set {_team2_members = value;}
}
#endregion

}
}
