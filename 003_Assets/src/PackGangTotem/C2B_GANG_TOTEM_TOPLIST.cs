/*
 * Describes a message with a single int field, type_id; the field table is built on the first
 * GetPBMsgInfo call and reused afterwards.
 */
namespace PackGangTotem {
public class C2B_GANG_TOTEM_TOPLIST : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
public static PBBase.CPBMessageInfo GetPBMsgInfo(){
PBBase.CPBFieldInfo fldinfo;
PBBase.CPBMessageInfo pbmsginfo;


if (gs_PBMsgInfo == null)
{
gs_PBMsgInfo = new PBBase.CPBMessageInfo();
gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92544);
gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(93182);
gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_TOTEM_TOPLIST);
fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92596), false, false, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
gs_PBMsgInfo.AddFldInfoFinished();
}
pbmsginfo = gs_PBMsgInfo;
return pbmsginfo;
}
private int? _type_id;
public int type_id
{
// Throws InvalidOperationException if type_id is read before it has been set.
get{return _type_id.Value;}
set{_type_id = value;}
}
}
}
