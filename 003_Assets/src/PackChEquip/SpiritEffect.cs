#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackChEquip {

  // 精灵附加效果
  public class SpiritEffect : pb::IPBData {

    public SpiritEffect(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   m = 1
    private Effects _m;
    public Effects m {
      get { return _m; }
      set { _m = value; }
    }

    //   c = 2
    private Effects _c;
    public Effects c {
      get { return _c; }
      set { _c = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackChEquip";
          gs_PBMsgInfo.strMsgName = "SpiritEffect";
          gs_PBMsgInfo.tpCreateMsg = typeof(SpiritEffect);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "m", false, true, Effects.GetPBMsgInfo(), typeof(Effects), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "c", false, true, Effects.GetPBMsgInfo(), typeof(Effects), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
