#pragma warning disable 0414
using System;
using System.Collections;

namespace PackChPetBaowuChip {
// 一键抢夺某个宝物的碎片
public class C2M_BAOWU_CHIP_ROB_AUTO : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
private Nullable<int> _baowu_equip_id;
public int baowu_equip_id {
  get { return _baowu_equip_id.Value; }
  set { _baowu_equip_id = value; }
}
public C2M_BAOWU_CHIP_ROB_AUTO() { }
public static PBBase.CPBMessageInfo GetPBMsgInfo() {
  if (null == gs_PBMsgInfo) {
    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
    gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_ROB_AUTO";
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_ROB_AUTO);
    PBBase.CPBFieldInfo fldInfo;
    fldInfo = new PBBase.CPBFieldInfo(1, "baowu_equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
}
}
