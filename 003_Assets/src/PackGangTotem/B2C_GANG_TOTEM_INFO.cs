/*
 * Holds the values of one message in the PackGangTotem package, and describes that message's
 * layout through GetPBMsgInfo. The layout has six numbered fields, and field 1 points to
 * GangTotem's own table so that nested entries can be described. Scalar values sit in nullable
 * backing fields, so a value that was never set stays null instead of 0.
 */
using System.Collections.Generic;
namespace PackGangTotem {
public class B2C_GANG_TOTEM_INFO : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
public static PBBase.CPBMessageInfo GetPBMsgInfo(){
PBBase.CPBFieldInfo fldinfo;
PBBase.CPBMessageInfo pbmsginfo;


// The table is built on the first call only, and every later call returns the same cached
// instance.
if (gs_PBMsgInfo == null)
{
gs_PBMsgInfo = new PBBase.CPBMessageInfo();
gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92544);
gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92842);
gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_TOTEM_INFO);
// This call builds GangTotem's table first if it does not exist yet. The third flag is true only
// on the two List fields, 1 and 6.
fldinfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58032), true, true, GangTotem.GetPBMsgInfo(), typeof(List<GangTotem> ), 21, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92884), false, false, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92926), false, false, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(66132), false, false, null, typeof(byte), 14, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
// Field 5 is the only scalar with a true fourth flag. It is also the only scalar exposed as int?,
// so left_cnt returns null when it was never set.
fldinfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92964), false, true, null, typeof(int), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
fldinfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92984), true, true, null, typeof(List<int> ), 12, false, false);
gs_PBMsgInfo.AddFldInfo(fldinfo);
gs_PBMsgInfo.AddFldInfoFinished();
}
pbmsginfo = gs_PBMsgInfo;
return pbmsginfo;
}
private List<GangTotem> _detail;
public List<GangTotem> detail
{
get{return _detail;}
set{_detail = value;}
}
private int? _register_time_begin;
public int register_time_begin
{
// Reading .Value throws InvalidOperationException if the field was never assigned, and
// register_time_end and award_state behave the same way.
get{return _register_time_begin.Value;}
set{_register_time_begin = value;}
}
private int? _register_time_end;
public int register_time_end
{
get{return _register_time_end.Value;}
set{_register_time_end = value;}
}
private byte? _award_state;
public byte award_state
{
get{return _award_state.Value;}
set{_award_state = value;}
}
private int? _left_cnt;
public int? left_cnt
{
get{return _left_cnt;}
set{_left_cnt = value;}
}
private List<int>  _rank_config;
public List<int>  rank_config
{
get{return _rank_config;}
set{_rank_config = value;}
}
}
}
