/*
 * Carries the sign-in summary: a count of signed days and a detail list of DaySignInfo entries.
 * The first GetPBMsgInfo call builds DaySignInfo's descriptor, which in turn builds
 * DayAwardInfo's, so one call readies and caches all three.
 */
using System;
using System.Collections.Generic;
using PBBase;


namespace PackChristmas
{
  public  class M2C_CHRISTMAS_SIGN_INFO : IPBData
  {
    // message begin //
    new
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackChristmas";
        gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_SIGN_INFO";
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_SIGN_INFO);
        CPBFieldInfo info;

        info = new CPBFieldInfo(1, "signed_days_num", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // Each entry of detail is laid out by the DaySignInfo descriptor passed here.
        info = new CPBFieldInfo(2, "detail", true, true, DaySignInfo.GetPBMsgInfo(), typeof(List<DaySignInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false);
        gs_PBMsgInfo.AddFldInfo(info);


        gs_PBMsgInfo.AddFldInfoFinished();
      }
      CPBMessageInfo rtn = gs_PBMsgInfo;
      return rtn;
    }

    // message end //
    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<int> _signed_days_num;
    public  int signed_days_num
    {
      // Throws if signed_days_num was never assigned, while detail returns null until a list is
      // set.
      get { return _signed_days_num.Value; }
      set { _signed_days_num = value; }
    }
    private List<DaySignInfo> _detail;
    public  List<DaySignInfo> detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
  }
}
