#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenbing {

  // 神兵洗练保底活动
  public class M2C_SHENBING_XILIAN_BAODI_ACTIVE : pb::IPBData {

    public M2C_SHENBING_XILIAN_BAODI_ACTIVE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   start_time = 1
    private System.Nullable<int> _start_time;
    public int start_time {
      get { return _start_time ?? default(int); }
      set { _start_time = value; }
    }

    //   end_time = 2
    private System.Nullable<int> _end_time;
    public int end_time {
      get { return _end_time ?? default(int); }
      set { _end_time = value; }
    }

    //   baodis = 3
    private List<xilian_boadi> _baodis = new List<xilian_boadi>();
    public List<xilian_boadi> baodis {
      get { return _baodis; }
      set { _baodis = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenbing";
          gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILIAN_BAODI_ACTIVE";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_XILIAN_BAODI_ACTIVE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "start_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "end_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "baodis", true, true, xilian_boadi.GetPBMsgInfo(), typeof(List<xilian_boadi>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
