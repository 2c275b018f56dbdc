/*
 * Carries two lists of nested messages, camp_info_base entries and ch_rank entries, behind a
 * descriptor that GetPBMsgInfo builds once and shares. Building this descriptor first builds the
 * descriptors of both nested types.
 */
using System.Collections.Generic;
using PBBase;
namespace PackGangBattleNew
{
#pragma warning disable 0108
public class M2C_NEW_GANG_BATTLE_UPDATE : IPBData
{
  static CPBMessageInfo gs_PBMsgInfo;
  /// <summary>
  /// Both lists start empty rather than null, so a fresh instance can be read or appended to
  /// without a null check.
  /// </summary>
  private List<camp_info_base> _camp_infos = new List<camp_info_base>();
  private List<ch_rank> _score_ranks = new List<ch_rank>();
  public M2C_NEW_GANG_BATTLE_UPDATE() {
  }
  public static CPBMessageInfo GetPBMsgInfo() {
    if (gs_PBMsgInfo == null) {
      gs_PBMsgInfo = new CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
      gs_PBMsgInfo.strMsgName = "M2C_NEW_GANG_BATTLE_UPDATE";
      gs_PBMsgInfo.tpCreateMsg = typeof(M2C_NEW_GANG_BATTLE_UPDATE);
      CPBFieldInfo stPBFldInfo;
      stPBFldInfo = new CPBFieldInfo(1, "camp_infos", true, true, camp_info_base.GetPBMsgInfo(), typeof(List<camp_info_base>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(2, "score_ranks", true, true, ch_rank.GetPBMsgInfo(), typeof(List<ch_rank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  public List<camp_info_base> camp_infos {
    get {
      return _camp_infos;
    }
    set {
      _camp_infos = value;
    }
  }
  public List<ch_rank> score_ranks {
    get {
      return _score_ranks;
    }
    set {
      // Replaces the whole list reference without copying, and null is accepted.
      _score_ranks = value;
    }
  }
}
}
