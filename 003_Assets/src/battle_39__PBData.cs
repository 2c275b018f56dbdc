/*
 * Describes a message with five Int32 values (camp, total_score, stream_score, rank and
 * del_score), plus a static descriptor that GetPBMsgInfo builds once and caches for all instances.
 * Four properties return the non-nullable value and throw when unset. del_score keeps the nullable
 * type, so callers can check whether it was assigned.
 */
using System;
using PBBase;
namespace PackGangBattleNew
{
#pragma warning disable 0108
public class M2C_NEW_GANG_BATTLE_CH_INFO : IPBData
{
  static CPBMessageInfo gs_PBMsgInfo;
  private System.Int32? _camp = null;
  private System.Int32? _total_score = null;
  private System.Int32? _stream_score = null;
  private System.Int32? _rank = null;
  private System.Int32? _del_score = null;
  public M2C_NEW_GANG_BATTLE_CH_INFO() {
  }
  public static CPBMessageInfo GetPBMsgInfo() {
    if (gs_PBMsgInfo == null) {
      gs_PBMsgInfo = new CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
      gs_PBMsgInfo.strMsgName = "M2C_NEW_GANG_BATTLE_CH_INFO";
      gs_PBMsgInfo.tpCreateMsg = typeof(M2C_NEW_GANG_BATTLE_CH_INFO);
      CPBFieldInfo stPBFldInfo;
      stPBFldInfo = new CPBFieldInfo(1, "camp", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(2, "total_score", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(3, "stream_score", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(4, "rank", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      // The only entry here whose fourth argument is true, matching del_score being the one
      // property that exposes Int32? rather than Int32.
      stPBFldInfo = new CPBFieldInfo(5, "del_score", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  public System.Int32 camp {
    get {
      // Reading camp before it is set throws InvalidOperationException because _camp is still
      // null.
      return _camp.Value;
    }
    set {
      _camp = value;
    }
  }
  public System.Int32 total_score {
    get {
      return _total_score.Value;
    }
    set {
      _total_score = value;
    }
  }
  public System.Int32 stream_score {
    get {
      return _stream_score.Value;
    }
    set {
      _stream_score = value;
    }
  }
  public System.Int32 rank {
    get {
      return _rank.Value;
    }
    set {
      _rank = value;
    }
  }
  public System.Int32? del_score {
    get {
      // Returns null when unset instead of throwing, so test HasValue or use ?? before arithmetic,
      // e.g. del_score ?? 0.
      return _del_score;
    }
    set {
      _del_score = value;
    }
  }
}
}
