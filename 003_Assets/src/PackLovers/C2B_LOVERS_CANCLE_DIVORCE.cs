/*
 * Declares a message type with no fields and lazily builds one shared descriptor naming its
 * package, message and creatable type.
 */
namespace PackLovers
{
public class C2B_LOVERS_CANCLE_DIVORCE : PBBase.IPBData 
{
  #region ProtocolBuffer初始化
  private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    // The descriptor is built on the first call, and later calls return that same cached instance.
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackLovers";
      gs_PBMsgInfo.strMsgName = "C2B_LOVERS_CANCLE_DIVORCE";
      gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_CANCLE_DIVORCE);
      
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  #endregion
  
  
  #region 协议成员
  #endregion
  
}
}
