#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackHorseRace {

  // 赛马：下注后一匹马的结果（字段同 entity.HorseRaceHorseResult，赛果列表读取）
  public class HorseRaceHorseResult : pb::IPBData {

    public HorseRaceHorseResult(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackHorseRace";
          gs_PBMsgInfo.strMsgName = "HorseRaceHorseResult";
          gs_PBMsgInfo.tpCreateMsg = typeof(HorseRaceHorseResult);
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(1, "horse_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(2, "award_total", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(3, "award_high_num", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(4, "award_high_nick", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(5, "begin_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(6, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }

    public int horse_id { get { return _horse_id.Value; } set { _horse_id = value; } }
    private int? _horse_id;

    public float award_total { get { return _award_total.Value; } set { _award_total = value; } }
    private float? _award_total;

    public float award_high_num { get { return _award_high_num.Value; } set { _award_high_num = value; } }
    private float? _award_high_num;

    public int award_high_nick { get { return _award_high_nick.Value; } set { _award_high_nick = value; } }
    private int? _award_high_nick;

    public int begin_time { get { return _begin_time.Value; } set { _begin_time = value; } }
    private int? _begin_time;

    public int end_time { get { return _end_time.Value; } set { _end_time = value; } }
    private int? _end_time;
  }
}
