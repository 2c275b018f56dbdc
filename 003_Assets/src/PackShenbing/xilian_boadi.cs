#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenbing {

  // 神兵洗练保底: 一个神兵的进度
  public class xilian_boadi : pb::IPBData {

    public xilian_boadi(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   sort_id = 1  神兵
    private System.Nullable<int> _sort_id;
    public int sort_id {
      get { return _sort_id ?? default(int); }
      set { _sort_id = value; }
    }

    //   now_cnt = 2  已洗次数
    private System.Nullable<int> _now_cnt;
    public int now_cnt {
      get { return _now_cnt ?? default(int); }
      set { _now_cnt = value; }
    }

    //   baodi_cnt = 3  保底次数
    private System.Nullable<int> _baodi_cnt;
    public int baodi_cnt {
      get { return _baodi_cnt ?? default(int); }
      set { _baodi_cnt = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenbing";
          gs_PBMsgInfo.strMsgName = "xilian_boadi";
          gs_PBMsgInfo.tpCreateMsg = typeof(xilian_boadi);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "now_cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "baodi_cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
