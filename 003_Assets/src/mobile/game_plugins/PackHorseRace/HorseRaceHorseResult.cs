#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackHorseRace {

  // 赛马：下注后一匹马的结果（客户端未读取其字段，收到的字段按长度跳过）
  public class HorseRaceHorseResult : pb::IPBData {

    public HorseRaceHorseResult(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackHorseRace";
          gs_PBMsgInfo.strMsgName = "HorseRaceHorseResult";
          gs_PBMsgInfo.tpCreateMsg = typeof(HorseRaceHorseResult);
          pb::CPBFieldInfo fieldInfo;
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
