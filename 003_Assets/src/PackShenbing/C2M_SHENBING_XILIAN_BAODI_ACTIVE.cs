#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenbing {

  // 神兵洗练保底活动
  public class C2M_SHENBING_XILIAN_BAODI_ACTIVE : pb::IPBData {

    public C2M_SHENBING_XILIAN_BAODI_ACTIVE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenbing";
          gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILIAN_BAODI_ACTIVE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_XILIAN_BAODI_ACTIVE);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
