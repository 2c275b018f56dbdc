#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战悬赏
  public class xuanshanglin : pb::IPBData {

    public xuanshanglin(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   mcid = 1  悬赏人
    private System.Nullable<int> _mcid;
    public int mcid {
      get { return _mcid ?? default(int); }
      set { _mcid = value; }
    }

    //   nick = 2
    private string _nick;
    public string nick {
      get { return _nick; }
      set { _nick = value; }
    }

    //   sort_id = 3  悬赏的物资
    private System.Nullable<int> _sort_id;
    public int sort_id {
      get { return _sort_id ?? default(int); }
      set { _sort_id = value; }
    }

    //   target_mcid = 4  被悬赏的人
    private System.Nullable<int> _target_mcid;
    public int target_mcid {
      get { return _target_mcid ?? default(int); }
      set { _target_mcid = value; }
    }

    //   target_nick = 5
    private string _target_nick;
    public string target_nick {
      get { return _target_nick; }
      set { _target_nick = value; }
    }

    //   target_city_id = 6
    private System.Nullable<int> _target_city_id;
    public int target_city_id {
      get { return _target_city_id ?? default(int); }
      set { _target_city_id = value; }
    }

    //   page_num = 7
    private System.Nullable<int> _page_num;
    public int page_num {
      get { return _page_num ?? default(int); }
      set { _page_num = value; }
    }

    //   mineral_id = 8
    private System.Nullable<int> _mineral_id;
    public int mineral_id {
      get { return _mineral_id ?? default(int); }
      set { _mineral_id = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "xuanshanglin";
          gs_PBMsgInfo.tpCreateMsg = typeof(xuanshanglin);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "target_mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "target_nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "target_city_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "page_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(8, "mineral_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
