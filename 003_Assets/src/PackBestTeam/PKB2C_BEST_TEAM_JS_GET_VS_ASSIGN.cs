/*
 * Describes and holds a PackBestTeam message whose one repeated field, assigns, is a list of
 * member_assign_info messages. The nested type's own GetPBMsgInfo runs while this descriptor is
 * being built, so the nested descriptor exists before this one is finished.
 */
using System.Collections.Generic;
using PBBase;
namespace PackBestTeam {
public class PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN : IPBData{

#region Message Attr
private static CPBMessageInfo gs_PBMsgInfo = null;
public static CPBMessageInfo GetPBMsgInfo() {
	if (gs_PBMsgInfo == null) {
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = @"PackBestTeam";
		gs_PBMsgInfo.strMsgName = @"PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN";
		gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN);
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			1
			, @"assigns"
			, true
			, true
			, member_assign_info.GetPBMsgInfo()
			, typeof(List<member_assign_info>)
			, 21
			, false
			, false));
		gs_PBMsgInfo.AddFldInfoFinished();
	}
	return gs_PBMsgInfo;
}
#endregion

#region Get And Set
private List<member_assign_info> _assigns;
public List<member_assign_info> assigns {
	// Returns null until a list is assigned.
	get {return _assigns;}
	set {_assigns = value;}
}
#endregion

}
}
