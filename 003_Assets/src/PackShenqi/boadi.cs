#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenqi {

  // 圣器洗练保底: 一个位置的进度
  public class boadi : pb::IPBData {

    public boadi(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   believe_sort_id = 1  神殿
    private System.Nullable<int> _believe_sort_id;
    public int believe_sort_id {
      get { return _believe_sort_id ?? default(int); }
      set { _believe_sort_id = value; }
    }

    //   ns_pos = 2  位置
    private System.Nullable<int> _ns_pos;
    public int ns_pos {
      get { return _ns_pos ?? default(int); }
      set { _ns_pos = value; }
    }

    //   now_cnt = 3  已洗次数
    private System.Nullable<int> _now_cnt;
    public int now_cnt {
      get { return _now_cnt ?? default(int); }
      set { _now_cnt = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenqi";
          gs_PBMsgInfo.strMsgName = "boadi";
          gs_PBMsgInfo.tpCreateMsg = typeof(boadi);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "believe_sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "ns_pos", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "now_cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
