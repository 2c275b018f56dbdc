#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenbing {

  // 神兵洗练: 放弃保存后的洗练信息
  public class M2C_SHENBING_XILIAN_REMOVE_SAVE : pb::IPBData {

    public M2C_SHENBING_XILIAN_REMOVE_SAVE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   xilians = 1
    private List<xilian_info> _xilians = new List<xilian_info>();
    public List<xilian_info> xilians {
      get { return _xilians; }
      set { _xilians = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenbing";
          gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILIAN_REMOVE_SAVE";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_XILIAN_REMOVE_SAVE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "xilians", true, true, xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
