/*
 * Carries the same single bool field, is_force, as C2B_LOVERS_APPLY_DIVORCE, but under its own
 * message name and type. Each class keeps its own table, built on its first GetPBMsgInfo call.
 */
using System;

namespace PackLovers
{
public class B2C_LOVERS_APPLY_DIVORCE : PBBase.IPBData 
{
  #region ProtocolBuffer初始化
  private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackLovers";
      gs_PBMsgInfo.strMsgName = "B2C_LOVERS_APPLY_DIVORCE";
      gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_APPLY_DIVORCE);
      PBBase.CPBFieldInfo PBFieldInfo = null;
      
      PBFieldInfo = new PBBase.CPBFieldInfo(1,"is_force",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  #endregion
  
  
  #region 协议成员
  
  private Nullable<bool> _is_force;
  //是否是无条件离婚
  public bool is_force
  {
    // Like the other non-nullable properties, this throws if it is read before being set.
    get { return _is_force.Value; }
    set { _is_force = value; }
  }
  
  #endregion
  
}
}
