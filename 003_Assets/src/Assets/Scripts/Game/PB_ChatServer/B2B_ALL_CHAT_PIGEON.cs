/*
 * Describes a message that wraps one chat entry of type B2C_CHAT. The first call to GetPBMsgInfo
 * builds its descriptor and keeps it in a static field for later calls. The instance property just
 * holds the nested chat object.
 */
using PBBase;
namespace PackChat { 
 ////-------------------------接口参数------------------------
////-------------------------广播聊天信鸽
public class B2B_ALL_CHAT_PIGEON:PBBase.IPBData
{
  private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strMsgName = "B2B_ALL_CHAT_PIGEON";
      gs_PBMsgInfo.strPkgName = "PackChat";
      gs_PBMsgInfo.tpCreateMsg = typeof(PackChat.B2B_ALL_CHAT_PIGEON);
      PBBase.CPBFieldInfo tmpFldInfo;
      // Field 1 links to the nested type's own descriptor, so building this descriptor also builds
      // the one for B2C_CHAT.
      tmpFldInfo = new PBBase.CPBFieldInfo(1, "b2cChat", false, false, B2C_CHAT.GetPBMsgInfo(), typeof(B2C_CHAT), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }

  private B2C_CHAT _b2cChat;
  public B2C_CHAT b2cChat
  {
    get
    {
      return this._b2cChat;
    }
    set
    {
      this._b2cChat = value;
    }
  }
}
}
