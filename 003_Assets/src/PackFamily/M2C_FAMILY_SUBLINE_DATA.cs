#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族副本数据
  public class M2C_FAMILY_SUBLINE_DATA : pb::IPBData {

    public M2C_FAMILY_SUBLINE_DATA(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   game_type = 1  1 或 2
    private System.Nullable<int> _game_type;
    public int game_type {
      get { return _game_type ?? default(int); }
      set { _game_type = value; }
    }

    //   end_time = 2  结束时间(秒)
    private System.Nullable<int> _end_time;
    public int end_time {
      get { return _end_time ?? default(int); }
      set { _end_time = value; }
    }

    //   game1 = 3
    private subline_game1 _game1;
    public subline_game1 game1 {
      get { return _game1; }
      set { _game1 = value; }
    }

    //   game2 = 4
    private subline_game2 _game2;
    public subline_game2 game2 {
      get { return _game2; }
      set { _game2 = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "M2C_FAMILY_SUBLINE_DATA";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_SUBLINE_DATA);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "game_type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "end_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "game1", false, true, subline_game1.GetPBMsgInfo(), typeof(subline_game1), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "game2", false, true, subline_game2.GetPBMsgInfo(), typeof(subline_game2), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
