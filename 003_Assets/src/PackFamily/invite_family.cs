#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 邀请我的家族
  public class invite_family : pb::IPBData {

    public invite_family(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1  家族id
    private System.Nullable<int> _id;
    public int id {
      get { return _id ?? default(int); }
      set { _id = value; }
    }

    //   title = 2  家族名
    private string _title;
    public string title {
      get { return _title; }
      set { _title = value; }
    }

    //   type = 3  家族树类型
    private System.Nullable<int> _type;
    public int type {
      get { return _type ?? default(int); }
      set { _type = value; }
    }

    //   captain_nick = 4  族长名
    private string _captain_nick;
    public string captain_nick {
      get { return _captain_nick; }
      set { _captain_nick = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "invite_family";
          gs_PBMsgInfo.tpCreateMsg = typeof(invite_family);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "captain_nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
