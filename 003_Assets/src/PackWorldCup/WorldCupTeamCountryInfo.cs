/*
 * Defines a message that pairs an int32 country_id (tag 1) with a bool is_choice (tag 2).
 * GetPBMsgInfo builds the shared descriptor list once, in tag order, and then closes it. Both
 * properties store their values in nullable fields.
 */
using System;

namespace PackWorldCup
{
  public class WorldCupTeamCountryInfo : PBBase.IPBData
  {
   public static PBBase.CPBMessageInfo GetPBMsgInfo()
   {
      if (gs_PBMsgInfo == null)
      {
         PBBase.CPBFieldInfo fldInfo;

         gs_PBMsgInfo = new PBBase.CPBMessageInfo();
         gs_PBMsgInfo.strPkgName = "PackWorldCup";
         gs_PBMsgInfo.strMsgName = "WorldCupTeamCountryInfo";
      gs_PBMsgInfo.tpCreateMsg = typeof(WorldCupTeamCountryInfo);
      fldInfo = new PBBase.CPBFieldInfo(1, "country_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(2, "is_choice", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
   }

    //  required int32 country_id = 1
    private Nullable<int> _country_id;
    public int country_id
    {
        // Throws InvalidOperationException if country_id was never assigned, since Nullable.Value
        // then holds no value.
        get { return _country_id.Value; }
        set { _country_id = value; }
    }
    //  required bool is_choice = 2
    private Nullable<bool> _is_choice;
    public bool is_choice
    {
        // The same rule applies to is_choice: an unset flag throws instead of reading as false.
        get { return _is_choice.Value; }
        set { _is_choice = value; }
    }
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  }

}
