/*
 * Holds one day's sign-in entry: a day number, an award date string and a list of DayAwardInfo
 * awards. The descriptor is built on the first GetPBMsgInfo call and reused after that. Building
 * it also asks DayAwardInfo for its descriptor, so that one is created first if it does not exist
 * yet.
 */
using System;
using System.Collections.Generic;
using PBBase;


namespace PackChristmas
{
  public  class DaySignInfo : IPBData
  {
    // message begin //
    new
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackChristmas";
        gs_PBMsgInfo.strMsgName = "DaySignInfo";
        gs_PBMsgInfo.tpCreateMsg = typeof(DaySignInfo);
        CPBFieldInfo info;

        info = new CPBFieldInfo(1, "day_num", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        info = new CPBFieldInfo(2, "award_date", false, false, null, typeof (string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // The nested descriptor passed here lays out each element of the equips list, and
        // List<DayAwardInfo> is the type given for the field.
        info = new CPBFieldInfo(3, "equips", true, true, DayAwardInfo.GetPBMsgInfo(), typeof(List<DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false);
        gs_PBMsgInfo.AddFldInfo(info);


        gs_PBMsgInfo.AddFldInfoFinished();
      }
      CPBMessageInfo rtn = gs_PBMsgInfo;
      return rtn;
    }

    // message end //
    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<int> _day_num;
    public  int day_num
    {
      // Throws if day_num was never assigned, while award_date and equips have plain backing
      // fields and return null instead.
      get { return _day_num.Value; }
      set { _day_num = value; }
    }
    private string _award_date;
    public  string award_date
    {
      get { return _award_date; }
      set { _award_date = value; }
    }
    private List<DayAwardInfo> _equips;
    public  List<DayAwardInfo> equips
    {
      get { return _equips; }
      set { _equips = value; }
    }
  }
}
