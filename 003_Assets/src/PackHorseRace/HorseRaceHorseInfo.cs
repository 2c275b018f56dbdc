#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackHorseRace {

  // 赛马：一匹马的信息
  public class HorseRaceHorseInfo : pb::IPBData {

    public HorseRaceHorseInfo(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   horse_id = 1
    private System.Nullable<int> _horse_id;
    public int horse_id {
      get { return _horse_id ?? default(int); }
      set { _horse_id = value; }
    }

    //   champion_cnt = 2  夺冠次数
    private System.Nullable<int> _champion_cnt;
    public int champion_cnt {
      get { return _champion_cnt ?? default(int); }
      set { _champion_cnt = value; }
    }

    //   state = 3
    private System.Nullable<int> _state;
    public int state {
      get { return _state ?? default(int); }
      set { _state = value; }
    }

    //   odds = 4  赔率
    private System.Nullable<float> _odds;
    public float odds {
      get { return _odds ?? default(float); }
      set { _odds = value; }
    }

    //   order_by = 5
    private System.Nullable<int> _order_by;
    public int order_by {
      get { return _order_by ?? default(int); }
      set { _order_by = value; }
    }

    //   bet_total = 6  总下注
    private System.Nullable<int> _bet_total;
    public System.Nullable<int> bet_total {
      get { return _bet_total; }
      set { _bet_total = value; }
    }

    //   bet_high_num = 7  最高下注
    private System.Nullable<int> _bet_high_num;
    public System.Nullable<int> bet_high_num {
      get { return _bet_high_num; }
      set { _bet_high_num = value; }
    }

    //   bet_high_nick = 8  最高下注者
    private string _bet_high_nick;
    public string bet_high_nick {
      get { return _bet_high_nick; }
      set { _bet_high_nick = value; }
    }

    //   bet_my_num = 9  我的下注
    private System.Nullable<int> _bet_my_num;
    public System.Nullable<int> bet_my_num {
      get { return _bet_my_num; }
      set { _bet_my_num = value; }
    }

    //   arr_tab_time = 10  各段用时
    private List<float> _arr_tab_time = new List<float>();
    public List<float> arr_tab_time {
      get { return _arr_tab_time; }
      set { _arr_tab_time = value; }
    }

    //   rank = 11  名次
    private System.Nullable<int> _rank;
    public int rank {
      get { return _rank ?? default(int); }
      set { _rank = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackHorseRace";
          gs_PBMsgInfo.strMsgName = "HorseRaceHorseInfo";
          gs_PBMsgInfo.tpCreateMsg = typeof(HorseRaceHorseInfo);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "horse_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "champion_cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "state", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "odds", false, true, null, typeof(float), (int)pb::PBMSG_DATATYPE.PBDT_FLOAT, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "order_by", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "bet_total", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "bet_high_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(8, "bet_high_nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(9, "bet_my_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(10, "arr_tab_time", true, true, null, typeof(List<float>), (int)pb::PBMSG_DATATYPE.PBDT_FLOAT, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(11, "rank", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
