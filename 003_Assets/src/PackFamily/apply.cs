#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 申请加入家族的人
  public class apply : pb::IPBData {

    public apply(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1  角色id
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

    //   level = 3
    private System.Nullable<int> _level;
    public int level {
      get { return _level ?? default(int); }
      set { _level = value; }
    }

    //   prof = 4
    private System.Nullable<int> _prof;
    public int prof {
      get { return _prof ?? default(int); }
      set { _prof = value; }
    }

    //   gender = 5
    private System.Nullable<int> _gender;
    public int gender {
      get { return _gender ?? default(int); }
      set { _gender = value; }
    }

    //   fight_capacity = 6  战力
    private System.Nullable<int> _fight_capacity;
    public int fight_capacity {
      get { return _fight_capacity ?? default(int); }
      set { _fight_capacity = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "apply";
          gs_PBMsgInfo.tpCreateMsg = typeof(apply);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "level", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "prof", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "gender", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "fight_capacity", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
