
/*
 * Declares a message with no fields. GetPBMsgInfo creates and caches its metadata on the first
 * call, then finishes the field list without adding any fields.
 */
namespace PackWorldCup
{
  public class C2B_WORLDCUP_MAIN : PBBase.IPBData
  {
   public static PBBase.CPBMessageInfo GetPBMsgInfo()
   {
      if (gs_PBMsgInfo == null)
      {
         gs_PBMsgInfo = new PBBase.CPBMessageInfo();
         gs_PBMsgInfo.strPkgName = "PackWorldCup";
         gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_MAIN";
      gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_MAIN);
      gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
   }

    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  }

}
