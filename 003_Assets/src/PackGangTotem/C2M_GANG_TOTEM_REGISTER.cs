/*
 * Holds four int values and describes their layout, with the field table cached after the first
 * GetPBMsgInfo call. Fields 1 and 2 have getters that read .Value, while fields 3 and 4 set the
 * fourth flag and are exposed as int?, so they return null when absent.
 */
namespace PackGangTotem {
public class C2M_GANG_TOTEM_REGISTER : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
public static PBBase.CPBMessageInfo GetPBMsgInfo(){
PBBase.CPBFieldInfo fldinfo;
PBBase.CPBMessageInfo pbmsginfo;


if (gs_PBMsgInfo == null)
{
gs_PBMsgInfo = new PBBase.CPBMessageInfo();
gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92544);
gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(93010);
gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GANG_TOTEM_REGISTER);
// Field 1 passes the same name key, 92596, as field 1 of C2B_GANG_TOTEM_TOPLIST, which also backs
// a type_id property.
fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92596), false, false, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92700), false, false, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92726), false, true, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92772), false, true, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
gs_PBMsgInfo.AddFldInfoFinished();
}
pbmsginfo = gs_PBMsgInfo;
return pbmsginfo;
}
private int? _type_id;
public int type_id
{
get{return _type_id.Value;}
set{_type_id = value;}
}
private int? _obj_id_base;
public int obj_id_base
{
// Reading .Value throws InvalidOperationException if obj_id_base was never assigned.
get{return _obj_id_base.Value;}
set{_obj_id_base = value;}
}
private int? _obj_id_ch;
public int? obj_id_ch
{
get{return _obj_id_ch;}
set{_obj_id_ch = value;}
}
private int? _obj_order_by;
public int? obj_order_by
{
get{return _obj_order_by;}
set{_obj_order_by = value;}
}
}
}
