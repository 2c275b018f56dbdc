#pragma warning disable 0414
using System;
using System.Collections;

namespace PackChPetBaowuChip {
// 一键抢夺的结果: 抢夺次数, 抢到的碎片 (碎片id -> 数量), 奖励
public class M2C_BAOWU_CHIP_ROB_AUTO : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
private Nullable<int> _total_rob_num;
public int total_rob_num {
  get { return _total_rob_num.Value; }
  set { _total_rob_num = value; }
}
private Nullable<int> _reward_silver;
public Nullable<int> reward_silver
{
  get { return _reward_silver; }
  set { _reward_silver = value; }
}
private Nullable<int> _reward_exp;
public Nullable<int> reward_exp
{
  get { return _reward_exp; }
  set { _reward_exp = value; }
}
private System.Collections.Hashtable _robed_chip_eids;
public System.Collections.Hashtable robed_chip_eids
{
  get { return _robed_chip_eids; }
  set { _robed_chip_eids = value; }
}
private System.Collections.Hashtable _rand_reward_chips;
public System.Collections.Hashtable rand_reward_chips
{
  get { return _rand_reward_chips; }
  set { _rand_reward_chips = value; }
}
private System.Collections.Hashtable _rand_reward_equips;
public System.Collections.Hashtable rand_reward_equips
{
  get { return _rand_reward_equips; }
  set { _rand_reward_equips = value; }
}
public M2C_BAOWU_CHIP_ROB_AUTO() { }
public static PBBase.CPBMessageInfo GetPBMsgInfo() {
  if (null == gs_PBMsgInfo) {
    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
    gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_ROB_AUTO";
    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_ROB_AUTO);
    PBBase.CPBFieldInfo fldInfo;
    fldInfo = new PBBase.CPBFieldInfo(1, "total_rob_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo(2, "reward_silver", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo(3, "reward_exp", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo(4, "robed_chip_eids", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo(5, "rand_reward_chips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo(6, "rand_reward_equips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
}
}
