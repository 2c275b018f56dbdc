/*
 * Describes and holds a PackBestTeam message with a round number and a list of string keys.
 * GetPBMsgInfo builds its field descriptor once, caches it in a static field, and returns that
 * same instance on every later call.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackBestTeam {
public class C2M_BEST_TEAM_ASSIGN_MEMBER : IPBData{

#region Message Attr
private static CPBMessageInfo gs_PBMsgInfo = null;
public static CPBMessageInfo GetPBMsgInfo() {
	if (gs_PBMsgInfo == null) {
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = @"PackBestTeam";
		gs_PBMsgInfo.strMsgName = @"C2M_BEST_TEAM_ASSIGN_MEMBER";
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_ASSIGN_MEMBER);
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			1
			, @"round_num"
			, false
			, false
			, null
			, typeof(System.Int32)
			, 12
			, false
			, false));
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			2
			, @"unique_keys"
			, true
			, true
			, null
			, typeof(List<System.String>)
			, 20
			, false
			, false));
		gs_PBMsgInfo.AddFldInfoFinished();
	}
	return gs_PBMsgInfo;
}
#endregion

#region Get And Set
private System.Nullable<System.Int32> _round_num;
public System.Int32 round_num {
	// Reading round_num before it has been set throws InvalidOperationException, because the
	// Nullable backing field has no value.
	get {return _round_num.Value;}
	set {_round_num = value;}
}
private List<System.String> _unique_keys;
public List<System.String> unique_keys {
	get {return _unique_keys;}
	set {_unique_keys = value;}
}
#endregion

}
}
