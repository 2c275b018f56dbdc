/*
 * Describes a PackBestTeam message with no fields. GetPBMsgInfo names the package, message and
 * type, then finishes registration without adding any field.
 */
using PBBase;
namespace PackBestTeam {
public class M2C_BEST_TEAM_ASSIGN_MEMBER : IPBData{

#region Message Attr
private static CPBMessageInfo gs_PBMsgInfo = null;
public static CPBMessageInfo GetPBMsgInfo() {
	if (gs_PBMsgInfo == null) {
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = @"PackBestTeam";
		gs_PBMsgInfo.strMsgName = @"M2C_BEST_TEAM_ASSIGN_MEMBER";
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BEST_TEAM_ASSIGN_MEMBER);
		gs_PBMsgInfo.AddFldInfoFinished();
	}
	return gs_PBMsgInfo;
}
#endregion

}
}
