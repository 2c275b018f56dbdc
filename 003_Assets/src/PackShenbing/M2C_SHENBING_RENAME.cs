#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenbing {

  // 神兵改名
  public class M2C_SHENBING_RENAME : pb::IPBData {

    public M2C_SHENBING_RENAME(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   shenbing = 1
    private List<shenbing_info> _shenbing = new List<shenbing_info>();
    public List<shenbing_info> shenbing {
      get { return _shenbing; }
      set { _shenbing = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenbing";
          gs_PBMsgInfo.strMsgName = "M2C_SHENBING_RENAME";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_RENAME);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "shenbing", true, true, shenbing_info.GetPBMsgInfo(), typeof(List<shenbing_info>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
