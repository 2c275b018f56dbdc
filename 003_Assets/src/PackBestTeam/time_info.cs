#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBestTeam {

  // 赛程一个阶段的起止时间
  public class time_info : pb::IPBData {

    public time_info(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   start_time = 1  开始时间
    private System.Nullable<int> _start_time;
    public int start_time {
      get { return _start_time ?? default(int); }
      set { _start_time = value; }
    }

    //   end_time = 2  结束时间
    private System.Nullable<int> _end_time;
    public int end_time {
      get { return _end_time ?? default(int); }
      set { _end_time = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBestTeam";
          gs_PBMsgInfo.strMsgName = "time_info";
          gs_PBMsgInfo.tpCreateMsg = typeof(time_info);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "start_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "end_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
