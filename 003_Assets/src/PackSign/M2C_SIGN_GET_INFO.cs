#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackSign {

  // 签到信息
  public class M2C_SIGN_GET_INFO : pb::IPBData {

    public M2C_SIGN_GET_INFO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   sign = 1
    private Sign _sign;
    public Sign sign {
      get { return _sign; }
      set { _sign = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackSign";
          gs_PBMsgInfo.strMsgName = "M2C_SIGN_GET_INFO";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SIGN_GET_INFO);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "sign", false, true, Sign.GetPBMsgInfo(), typeof(Sign), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
