/*
 * Pairs one chat entry with a 64-bit index. Its cached descriptor lists the nested chat as field 1
 * and the index as field 2, and is built on the first call to GetPBMsgInfo.
 */
using System;
using PBBase;
namespace PackChat { 
////-------------------------接口参数------------------------
////-------------------------带index信息的单个聊天信息
public class B2C_CHAT_WITH_IDX:PBBase.IPBData
{
  private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strMsgName = "B2C_CHAT_WITH_IDX";
      gs_PBMsgInfo.strPkgName = "PackChat";
      gs_PBMsgInfo.tpCreateMsg = typeof(PackChat.B2C_CHAT_WITH_IDX);
      PBBase.CPBFieldInfo tmpFldInfo;
      // This pulls in the descriptor from B2C_CHAT, so the nested type is described before this
      // descriptor is finished.
      tmpFldInfo = new PBBase.CPBFieldInfo(1, "chat", false, false, B2C_CHAT.GetPBMsgInfo(), typeof(B2C_CHAT), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(2, "idx", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }

  private B2C_CHAT _chat;
  public B2C_CHAT chat
  {
    get
    {
      return this._chat;
    }
    set
    {
      this._chat = value;
    }
  }
  /// <summary>
  /// Because this is nullable, reading idx before any assignment throws, while chat simply returns
  /// null when unset.
  /// </summary>
  private ulong? _idx;
  public ulong idx
  {
    get
    {
      return this._idx.Value;
    }
    set
    {
      this._idx = new ulong?(value);
    }
  }
}
}
