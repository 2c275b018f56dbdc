#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBestTeam {

  // 初赛队伍的基本信息（客户端未读取其字段，收到的字段按长度跳过）
  public class cs_team_base : pb::IPBData {

    public cs_team_base(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBestTeam";
          gs_PBMsgInfo.strMsgName = "cs_team_base";
          gs_PBMsgInfo.tpCreateMsg = typeof(cs_team_base);
          pb::CPBFieldInfo fieldInfo;
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
