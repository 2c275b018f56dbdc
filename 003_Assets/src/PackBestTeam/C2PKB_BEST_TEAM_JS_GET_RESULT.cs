/*
 * Describes and holds a PackBestTeam message whose only field is an integer key, numbered 1. The
 * descriptor is created on the first GetPBMsgInfo call and reused afterwards.
 */
using System;
using PBBase;
namespace PackBestTeam {
public class C2PKB_BEST_TEAM_JS_GET_RESULT : IPBData{

#region Message Attr
private static CPBMessageInfo gs_PBMsgInfo = null;
public static CPBMessageInfo GetPBMsgInfo() {
	if (gs_PBMsgInfo == null) {
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = @"PackBestTeam";
		gs_PBMsgInfo.strMsgName = @"C2PKB_BEST_TEAM_JS_GET_RESULT";
		gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_JS_GET_RESULT);
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			1
			, @"key"
			, false
			, false
			, null
			, typeof(System.Int32)
			, 12
			, false
			, false));
		gs_PBMsgInfo.AddFldInfoFinished();
	}
	return gs_PBMsgInfo;
}
#endregion

#region Get And Set
private System.Nullable<System.Int32> _key;
public System.Int32 key {
	// Throws InvalidOperationException if key was never assigned.
	get {return _key.Value;}
	set {_key = value;}
}
#endregion

}
}
