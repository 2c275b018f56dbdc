/*
 * Carries one 32-bit id, forbid_cid, as field 1. The descriptor is built on the first call to
 * GetPBMsgInfo and reused after that.
 */
using System;
using PBBase;
namespace PackChat { 
 ////-------------------------接口参数------------------------
public class C2B_CHAT_UNFORBID:PBBase.IPBData
{
  private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strMsgName = "C2B_CHAT_UNFORBID";
      gs_PBMsgInfo.strPkgName = "PackChat";
      gs_PBMsgInfo.tpCreateMsg = typeof(PackChat.C2B_CHAT_UNFORBID);
      PBBase.CPBFieldInfo tmpFldInfo;
      tmpFldInfo = new PBBase.CPBFieldInfo(1, "forbid_cid", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }

  /// <summary>
  /// Because the field is nullable, an unset id is kept distinct from a value of 0. The getter
  /// throws InvalidOperationException until a value is assigned.
  /// </summary>
  private uint? _forbid_cid;
  public uint forbid_cid
  {
    get
    {
      return this._forbid_cid.Value;
    }
    set
    {
      this._forbid_cid = new uint?(value);
    }
  }
}
}
