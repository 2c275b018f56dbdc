#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战的一座城
  public class city : pb::IPBData {

    public city(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1
    private System.Nullable<int> _id;
    public int id {
      get { return _id ?? default(int); }
      set { _id = value; }
    }

    //   event_id = 2  城里的事件
    private int? _event_id;
    public int? event_id {
      get { return _event_id; }
      set { _event_id = value; }
    }

    //   own_gang_uk = 3  占领的帮派
    private string _own_gang_uk;
    public string own_gang_uk {
      get { return _own_gang_uk; }
      set { _own_gang_uk = value; }
    }

    //   own_gang_title = 4
    private string _own_gang_title;
    public string own_gang_title {
      get { return _own_gang_title; }
      set { _own_gang_title = value; }
    }

    //   own_gang_badge = 5  占领帮派的徽章
    private int? _own_gang_badge;
    public int? own_gang_badge {
      get { return _own_gang_badge; }
      set { _own_gang_badge = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "city";
          gs_PBMsgInfo.tpCreateMsg = typeof(city);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "event_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "own_gang_uk", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "own_gang_title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "own_gang_badge", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
