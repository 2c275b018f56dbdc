/*
 * Carries a list of indexed chat entries. A descriptor built on first use declares the list as
 * field 1, with elements of type B2C_CHAT_WITH_IDX.
 */
using System.Collections.Generic;
using PBBase;
namespace PackChat { 
////-------------------------结构体定义
public class B2C_QUERY_LAST_MSGS:PBBase.IPBData
{
  private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strMsgName = "B2C_QUERY_LAST_MSGS";
      gs_PBMsgInfo.strPkgName = "PackChat";
      gs_PBMsgInfo.tpCreateMsg = typeof(PackChat.B2C_QUERY_LAST_MSGS);
      PBBase.CPBFieldInfo tmpFldInfo;
      // Unlike the single-message fields in the other types, this one passes true for both flags
      // after the name and describes a List of the element type.
      tmpFldInfo = new PBBase.CPBFieldInfo(1, "lastChatMsgList", true, true, B2C_CHAT_WITH_IDX.GetPBMsgInfo(), typeof(List<B2C_CHAT_WITH_IDX>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }

  /// <summary>
  /// The list starts empty, so callers can add entries without a null check unless the setter has
  /// been given null.
  /// </summary>
  private List<B2C_CHAT_WITH_IDX> _lastChatMsgList = new List<B2C_CHAT_WITH_IDX>();
  public List<B2C_CHAT_WITH_IDX> lastChatMsgList
  {
    get
    {
      return this._lastChatMsgList;
    }
    set
    {
      this._lastChatMsgList = value;
    }
  }
}
}
