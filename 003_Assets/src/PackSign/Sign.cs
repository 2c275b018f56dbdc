#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackSign {

  // 签到状态
  public class Sign : pb::IPBData {

    public Sign(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   signed_days_num = 1  已签到天数
    private System.Nullable<int> _signed_days_num;
    public int signed_days_num {
      get { return _signed_days_num ?? default(int); }
      set { _signed_days_num = value; }
    }

    //   signed_8days_num = 2  八日签到已签天数
    private System.Nullable<int> _signed_8days_num;
    public int signed_8days_num {
      get { return _signed_8days_num ?? default(int); }
      set { _signed_8days_num = value; }
    }

    //   last_signed_day = 3  最近签到的时间
    private System.Nullable<long> _last_signed_day;
    public long last_signed_day {
      get { return _last_signed_day ?? default(long); }
      set { _last_signed_day = value; }
    }

    //   last_signed_8day = 4  最近八日签到的时间
    private System.Nullable<long> _last_signed_8day;
    public long last_signed_8day {
      get { return _last_signed_8day ?? default(long); }
      set { _last_signed_8day = value; }
    }

    //   accum_time = 5  累计在线时间
    private System.Nullable<long> _accum_time;
    public long accum_time {
      get { return _accum_time ?? default(long); }
      set { _accum_time = value; }
    }

    //   login_time = 6  本次登录时间
    private System.Nullable<long> _login_time;
    public long login_time {
      get { return _login_time ?? default(long); }
      set { _login_time = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackSign";
          gs_PBMsgInfo.strMsgName = "Sign";
          gs_PBMsgInfo.tpCreateMsg = typeof(Sign);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "signed_days_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "signed_8days_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "last_signed_day", false, true, null, typeof(long), (int)pb::PBMSG_DATATYPE.PBDT_INT64, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "last_signed_8day", false, true, null, typeof(long), (int)pb::PBMSG_DATATYPE.PBDT_INT64, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "accum_time", false, true, null, typeof(long), (int)pb::PBMSG_DATATYPE.PBDT_INT64, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "login_time", false, true, null, typeof(long), (int)pb::PBMSG_DATATYPE.PBDT_INT64, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
