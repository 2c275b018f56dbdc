/*
 * Describes and holds one member entry of a round result: a kill count, a nickname and an integer
 * is_entry value, registered as fields 1 to 3. The descriptor is built on the first GetPBMsgInfo
 * call, and round_result uses it for both of its team member lists.
 */
using System;
using PBBase;
namespace PackBestTeam {
public class round_result_member : IPBData{

#region Message Attr
private static CPBMessageInfo gs_PBMsgInfo = null;
public static CPBMessageInfo GetPBMsgInfo() {
	if (gs_PBMsgInfo == null) {
		gs_PBMsgInfo = new CPBMessageInfo();
		gs_PBMsgInfo.strPkgName = @"PackBestTeam";
		gs_PBMsgInfo.strMsgName = @"round_result_member";
		gs_PBMsgInfo.tpCreateMsg = typeof(round_result_member);
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			1
			, @"kill_num"
			, false
			, false
			, null
			, typeof(System.Int32)
			, 12
			, false
			, false));
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			2
			, @"nick"
			, false
			, false
			, null
			, typeof(System.String)
			, 20
			, false
			, false));
		gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
			3
			, @"is_entry"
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
private System.Nullable<System.Int32> _kill_num;
public System.Int32 kill_num {
	// kill_num and is_entry are Nullable-backed, so reading either one before it is set throws
	// InvalidOperationException.
	get {return _kill_num.Value;}
	set {_kill_num = value;}
}
private System.String _nick;
public System.String nick {
	// nick is a plain string reference and reads as null when unset.
	get {return _nick;}
	set {_nick = value;}
}
private System.Nullable<System.Int32> _is_entry;
public System.Int32 is_entry {
	get {return _is_entry.Value;}
	set {_is_entry = value;}
}
#endregion

}
}
