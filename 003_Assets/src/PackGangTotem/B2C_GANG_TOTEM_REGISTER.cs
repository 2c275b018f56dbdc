/*
 * Describes a message whose one field, field 1, holds a single GangTotem rather than a list.
 * Building this table also builds GangTotem's table through the nested GetPBMsgInfo call, and the
 * result is cached after the first call.
 */
namespace PackGangTotem {
public class B2C_GANG_TOTEM_REGISTER : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
public static PBBase.CPBMessageInfo GetPBMsgInfo(){
PBBase.CPBFieldInfo fldinfo;
PBBase.CPBMessageInfo pbmsginfo;


if (gs_PBMsgInfo == null)
{
gs_PBMsgInfo = new PBBase.CPBMessageInfo();
gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92544);
gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(93060);
gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_TOTEM_REGISTER);
fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58032), false, false, GangTotem.GetPBMsgInfo(), typeof(GangTotem), 21, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
gs_PBMsgInfo.AddFldInfoFinished();
}
pbmsginfo = gs_PBMsgInfo;
return pbmsginfo;
}
private GangTotem _detail;
public GangTotem detail
{
get{return _detail;}
set{_detail = value;}
}
}
}
