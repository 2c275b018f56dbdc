/*
 * Carries the activity setup: start and end times, a style id and title, and the number of open
 * days. On the first call GetPBMsgInfo registers these five fields under tags 1 to 5 and stores
 * the result in gs_PBMsgInfo. Every later call returns that same instance. Four of the fields are
 * int32 values and style_title is a string.
 */
using System;
using PBBase;


namespace PackChristmas
{
  // 下发圣诞签到信息 //
  public  class M2C_CHRISTMAS_SIGN_ACT : IPBData
  {
    // message begin //
    new
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackChristmas";
        gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_SIGN_ACT";
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_SIGN_ACT);
        CPBFieldInfo info;

        // 活动开始时间戳 //
        info = new CPBFieldInfo(1, "act_begin_time", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // 活动结束时间戳 //
        info = new CPBFieldInfo(2, "act_end_time", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // 风格id //
        info = new CPBFieldInfo(3, "style_id", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // 风格标题 小服 //
        info = new CPBFieldInfo(4, "style_title", false, false, null, typeof (string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // 开启的天数 //
        info = new CPBFieldInfo(5, "open_day", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);


        // Called once, after all five fields have been added and still inside the null check, so a
        // later call never registers the fields a second time.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      CPBMessageInfo rtn = gs_PBMsgInfo;
      return rtn;
    }

    // message end //
    private static CPBMessageInfo gs_PBMsgInfo;

    // 活动开始时间戳 //
    private System.Nullable<int> _act_begin_time;
    public  int act_begin_time
    {
      // Each int property in this class throws InvalidOperationException if it is read before a
      // value is assigned. style_title returns null instead.
      get { return _act_begin_time.Value; }
      set { _act_begin_time = value; }
    }
    // 活动结束时间戳 //
    private System.Nullable<int> _act_end_time;
    public  int act_end_time
    {
      get { return _act_end_time.Value; }
      set { _act_end_time = value; }
    }
    // 风格id //
    private System.Nullable<int> _style_id;
    public  int style_id
    {
      get { return _style_id.Value; }
      set { _style_id = value; }
    }
    // 风格标题 小服 //
    private string _style_title;
    public  string style_title
    {
      get { return _style_title; }
      set { _style_title = value; }
    }
    // 开启的天数 //
    private System.Nullable<int> _open_day;
    public  int open_day
    {
      get { return _open_day.Value; }
      set { _open_day = value; }
    }
  }
}
