/*
 * Defines ch_result, a message data class that pairs eight typed properties with a descriptor
 * listing each field's number, name, CLR type and PBBase data type. GetPBMsgInfo creates the
 * descriptor once and caches it in a static field shared by all instances. It then seals the
 * descriptor with AddFldInfoFinished, and every later call returns that same object. The numeric
 * properties are backed by nullable fields that start null, so reading one before it is set
 * throws, while the two string properties simply return null.
 */
using System;
using PBBase;
namespace PackGangBattleNew
{
#pragma warning disable 0108
public class ch_result : IPBData
{
  /// <summary>
  /// Shared by every instance; stays null until the first GetPBMsgInfo call fills it.
  /// </summary>
  static CPBMessageInfo gs_PBMsgInfo;
  private System.UInt64? _gcid = null;
  private System.String _nick = null;
  private System.Int32? _rank = null;
  private System.Int32? _total_score = null;
  private System.Int32? _stream_score = null;
  private System.String _gang_title = null;
  private System.Int32? _prof = null;
  private System.Int32? _kill_num = null;
  public ch_result() {
  }
  public static CPBMessageInfo GetPBMsgInfo() {
    if (gs_PBMsgInfo == null) {
      gs_PBMsgInfo = new CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
      gs_PBMsgInfo.strMsgName = "ch_result";
      gs_PBMsgInfo.tpCreateMsg = typeof(ch_result);
      CPBFieldInfo stPBFldInfo;
      // Each entry pairs a field number with the property name and its non-nullable CLR type, e.g.
      // gcid is 1 with UInt64 and PBDT_UINT64, even though its backing field is UInt64?.
      stPBFldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(System.UInt64), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(2, "nick", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(3, "rank", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(4, "total_score", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(5, "stream_score", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(6, "gang_title", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(7, "prof", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      stPBFldInfo = new CPBFieldInfo(8, "kill_num", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
      // Called after all eight fields are added and before the cached descriptor is returned.
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  public System.UInt64 gcid {
    get {
      // Throws InvalidOperationException if gcid was never assigned, because _gcid starts null;
      // the other numeric getters here behave the same way.
      return _gcid.Value;
    }
    set {
      _gcid = value;
    }
  }
  public System.String nick {
    get {
      return _nick;
    }
    set {
      _nick = value;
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
  public System.String gang_title {
    get {
      return _gang_title;
    }
    set {
      _gang_title = value;
    }
  }
  public System.Int32 prof {
    get {
      return _prof.Value;
    }
    set {
      _prof = value;
    }
  }
  public System.Int32 kill_num {
    get {
      return _kill_num.Value;
    }
    set {
      _kill_num = value;
    }
  }
}
}
