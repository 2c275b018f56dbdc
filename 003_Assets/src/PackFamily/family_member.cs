#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族成员
  public class family_member : pb::IPBData {

    public family_member(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   cid = 1  角色id
    private System.Nullable<int> _cid;
    public int cid {
      get { return _cid ?? default(int); }
      set { _cid = value; }
    }

    //   cpt = 2  1 为族长
    private System.Nullable<int> _cpt;
    public int cpt {
      get { return _cpt ?? default(int); }
      set { _cpt = value; }
    }

    //   nick = 3
    private string _nick;
    public string nick {
      get { return _nick; }
      set { _nick = value; }
    }

    //   fight_capacity = 4  战力
    private System.Nullable<int> _fight_capacity;
    public int fight_capacity {
      get { return _fight_capacity ?? default(int); }
      set { _fight_capacity = value; }
    }

    //   appear_base_data = 5  外观
    private PackTeam.appear_base _appear_base_data;
    public PackTeam.appear_base appear_base_data {
      get { return _appear_base_data; }
      set { _appear_base_data = value; }
    }

    //   unique_key = 6
    private string _unique_key;
    public string unique_key {
      get { return _unique_key; }
      set { _unique_key = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "family_member";
          gs_PBMsgInfo.tpCreateMsg = typeof(family_member);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "cid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "cpt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "fight_capacity", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "appear_base_data", false, true, PackTeam.appear_base.GetPBMsgInfo(), typeof(PackTeam.appear_base), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "unique_key", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
