/*
 * Holds the timing and per-camp data of one message: three UInt32 times and a list of nested
 * camp_info messages. GetPBMsgInfo builds a static descriptor once and caches it for all
 * instances. Registering the list field calls camp_info.GetPBMsgInfo first, so the nested
 * descriptor exists before this one is sealed.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackGangBattleNew
{
#pragma warning disable 0108
public class M2C_NEW_GANG_BATTLE_VS_INFO : IPBData
{
  static CPBMessageInfo gs_PBMsgInfo;
  private System.UInt32? _prepare_time = null;
  private System.UInt32? _start_time = null;
  private System.UInt32? _end_time = null;
  /// <summary>
  /// Starts as an empty list, so camp_infos reads non-null until a caller assigns null.
  /// </summary>
  private List<camp_info> _camp_infos = new List<camp_info>();
  public M2C_NEW_GANG_BATTLE_VS_INFO() {
  }
  public static CPBMessageInfo GetPBMsgInfo() {
    if (gs_PBMsgInfo == null) {
      gs_PBMsgInfo = new CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
      gs_PBMsgInfo.strMsgName = "M2C_NEW_GANG_BATTLE_VS_INFO";
      gs_PBMsgInfo.tpCreateMsg = typeof(M2C_NEW_GANG_BATTLE_VS_INFO);
      CPBFieldInfo stPBFldInfo;
      stPBFldInfo = new CPBFieldInfo(1, "prepare_time", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(2, "start_time", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(3, "end_time", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      // Unlike the scalar entries, this one passes true for both flags and supplies the nested
      // camp_info descriptor, the List type and PBDT_MESSAGE.
      stPBFldInfo = new CPBFieldInfo(4, "camp_infos", true, true, camp_info.GetPBMsgInfo(), typeof(List<camp_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  public System.UInt32 prepare_time {
    get {
      // Throws if prepare_time was never set; start_time and end_time behave the same way.
      return _prepare_time.Value;
    }
    set {
      _prepare_time = value;
    }
  }
  public System.UInt32 start_time {
    get {
      return _start_time.Value;
    }
    set {
      _start_time = value;
    }
  }
  public System.UInt32 end_time {
    get {
      return _end_time.Value;
    }
    set {
      _end_time = value;
    }
  }
  public List<camp_info> camp_infos {
    get {
      return _camp_infos;
    }
    set {
      _camp_infos = value;
    }
  }
}
}
