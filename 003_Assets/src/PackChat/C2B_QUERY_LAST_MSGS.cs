/*
 * Lazily builds one shared message descriptor for C2B_QUERY_LAST_MSGS, recording its name, package
 * and type, and returns that same instance on later calls.
 */
using PBBase;
namespace PackChat { 
////-------------------------接口参数------------------------
public class C2B_QUERY_LAST_MSGS:PBBase.IPBData
{
  private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strMsgName = "C2B_QUERY_LAST_MSGS";
      gs_PBMsgInfo.strPkgName = "PackChat";
      gs_PBMsgInfo.tpCreateMsg = typeof(PackChat.C2B_QUERY_LAST_MSGS);
      // Called without adding any field entries first, so the descriptor lists no fields.
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
}
}
