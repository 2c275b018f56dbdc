/*
 * Describes a smaller message with the two players' nicks and marry_order_by as fields 1 to 3, and
 * holds those values on an instance. GetPBMsgInfo fills the shared table on the first call and
 * returns the cached table afterwards.
 */
using System;

namespace PackLovers
{
public class B2C_LOVERS_AGREE_MARRY_BC : PBBase.IPBData 
{
  #region ProtocolBuffer初始化
  private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackLovers";
      gs_PBMsgInfo.strMsgName = "B2C_LOVERS_AGREE_MARRY_BC";
      gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_AGREE_MARRY_BC);
      PBBase.CPBFieldInfo PBFieldInfo = null;
      
      PBFieldInfo = new PBBase.CPBFieldInfo(1,"req_nick",false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(2,"agree_nick",false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(3,"marry_order_by",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  #endregion
  
  
  #region 协议成员
  
  private string _req_nick;
  //发起结婚逻辑玩家的nick
  public string req_nick
  {
    get { return _req_nick; }
    set { _req_nick = value; }
  }
  
  
  private string _agree_nick;
  //接受求婚逻辑玩家的nick
  public string agree_nick
  {
    get { return _agree_nick; }
    set { _agree_nick = value; }
  }
  
  
  private Nullable<int> _marry_order_by;
  //婚约乾坤邦号
  public int marry_order_by
  {
    // The two nick strings read as null when unset, but marry_order_by reads through .Value and
    // throws if it was never assigned.
    get { return _marry_order_by.Value; }
    set { _marry_order_by = value; }
  }
  
  #endregion
  
}
}
