
/*
 * Defines a message type with no fields. Its metadata is built on the first GetPBMsgInfo call,
 * cached in a static field, and returned by every later call.
 */
namespace PackWishingTree
{
  public class M2C_WISHING_TREE_AWARD : PBBase.IPBData
  {
   public static PBBase.CPBMessageInfo GetPBMsgInfo()
   {
      if (gs_PBMsgInfo == null)
      {
         gs_PBMsgInfo = new PBBase.CPBMessageInfo();
         gs_PBMsgInfo.strPkgName = "PackWishingTree";
         gs_PBMsgInfo.strMsgName = "M2C_WISHING_TREE_AWARD";
      gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WISHING_TREE_AWARD);
      gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
   }

    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  }

}
