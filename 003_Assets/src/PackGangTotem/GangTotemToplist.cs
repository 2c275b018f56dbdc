/*
 * Holds six values, a byte, three strings, a long and an int, and describes their layout through
 * GetPBMsgInfo, which builds the table once and caches it in gs_PBMsgInfo. No field sets the list
 * or fourth flags, so each property is exposed as a plain value type or a string. Value-type
 * properties read their nullable backing field through .Value, while the string properties simply
 * return their field.
 */
namespace PackGangTotem {
public class GangTotemToplist : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
public static PBBase.CPBMessageInfo GetPBMsgInfo(){
PBBase.CPBFieldInfo fldinfo;
PBBase.CPBMessageInfo pbmsginfo;


if (gs_PBMsgInfo == null)
{
gs_PBMsgInfo = new PBBase.CPBMessageInfo();
gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92544);
gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(93110);
gs_PBMsgInfo.tpCreateMsg = typeof(GangTotemToplist);
// Fields are added in number order, 1 through 6, and each matches one property below in the same
// order.
fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(byte), 14, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18876), false, false, null, typeof(string), 20, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(93146), false, false, null, typeof(string), 20, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92636), false, false, null, typeof(long), 13, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18756), false, false, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, false, null, typeof(string), 20, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
gs_PBMsgInfo.AddFldInfoFinished();
}
pbmsginfo = gs_PBMsgInfo;
return pbmsginfo;
}
private byte? _rank;
public byte rank
{
// Reading rank, fc_gang_total or gang_id before it is set throws InvalidOperationException, while
// the three string properties return null instead.
get{return _rank.Value;}
set{_rank = value;}
}
private string _gang_title;
public string gang_title
{
get{return _gang_title;}
set{_gang_title = value;}
}
private string _gang_master_nick;
public string gang_master_nick
{
get{return _gang_master_nick;}
set{_gang_master_nick = value;}
}
private long? _fc_gang_total;
public long fc_gang_total
{
// fc_gang_total is the only long field; it is stored as long?, so an unset value stays null rather
// than 0 until it is assigned.
get{return _fc_gang_total.Value;}
set{_fc_gang_total = value;}
}
private int? _gang_id;
public int gang_id
{
get{return _gang_id.Value;}
set{_gang_id = value;}
}
private string _unique_key;
public string unique_key
{
get{return _unique_key;}
set{_unique_key = value;}
}
}
}
