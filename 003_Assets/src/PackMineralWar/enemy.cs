#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战的仇人
  public class enemy : pb::IPBData {

    public enemy(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1  仇人的矿战id
    private System.Nullable<int> _id;
    public int id {
      get { return _id ?? default(int); }
      set { _id = value; }
    }

    //   nick = 2
    private string _nick;
    public string nick {
      get { return _nick; }
      set { _nick = value; }
    }

    //   gang_title = 3
    private string _gang_title;
    public string gang_title {
      get { return _gang_title; }
      set { _gang_title = value; }
    }

    //   fight_capacity = 4
    private System.Nullable<int> _fight_capacity;
    public int fight_capacity {
      get { return _fight_capacity ?? default(int); }
      set { _fight_capacity = value; }
    }

    //   mineral_id = 5  他占的矿, 0 没有
    private System.Nullable<int> _mineral_id;
    public int mineral_id {
      get { return _mineral_id ?? default(int); }
      set { _mineral_id = value; }
    }

    //   page_num = 6
    private System.Nullable<int> _page_num;
    public int page_num {
      get { return _page_num ?? default(int); }
      set { _page_num = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "enemy";
          gs_PBMsgInfo.tpCreateMsg = typeof(enemy);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "gang_title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "fight_capacity", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "mineral_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "page_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
