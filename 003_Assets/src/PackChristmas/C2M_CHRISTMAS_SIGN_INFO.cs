/*
 * Describes a message with no fields: GetPBMsgInfo builds its CPBMessageInfo on the first call,
 * caches it in gs_PBMsgInfo and returns that same instance afterwards.
 */
using PBBase;


namespace PackChristmas
{
  // 玩家查看圣诞签到信息 //
  public  class C2M_CHRISTMAS_SIGN_INFO : IPBData
  {
    // message begin //
    new
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackChristmas";
        gs_PBMsgInfo.strMsgName = "C2M_CHRISTMAS_SIGN_INFO";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHRISTMAS_SIGN_INFO);

        // Called even though no fields were added, so this descriptor is finished the same way as
        // those with fields.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      CPBMessageInfo rtn = gs_PBMsgInfo;
      return rtn;
    }

    // message end //
    private static CPBMessageInfo gs_PBMsgInfo;

  }
}
