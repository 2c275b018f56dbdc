/*
 * Holds a chat ban record with seven numbered fields: two ids, a title value, two nicknames, an
 * hour count and an operation code. GetPBMsgInfo builds the static descriptor on its first call,
 * mapping each field number, name and wire type to a property, and later calls return the same
 * cached object. The numeric properties use nullable backing fields, so reading one before it is
 * set throws. The string properties just return null.
 */
using System;
using PBBase;
namespace PackChat { 
////-------------------------接口参数------------------------
public class B2C_BAN_FORBID:PBBase.IPBData
{
  private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    // Only the first call builds the descriptor. Fields are added in number order, and
    // AddFldInfoFinished closes the list after the seventh.
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strMsgName = "B2C_BAN_FORBID";
      gs_PBMsgInfo.strPkgName = "PackChat";
      gs_PBMsgInfo.tpCreateMsg = typeof(PackChat.B2C_BAN_FORBID);
      PBBase.CPBFieldInfo tmpFldInfo;
      // gcid is the only 64-bit field; forbid_cid and the other numbers are registered as 32-bit
      // unsigned.
      tmpFldInfo = new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(2, "killTitle", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(4, "forbid_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(5, "forbid_cid", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(6, "hours", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      tmpFldInfo = new PBBase.CPBFieldInfo(7, "ban_op", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
      gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }

  /// <summary>
  /// This stays null until the setter runs. The getter reads Value, which throws
  /// InvalidOperationException while unset, and the same holds for every nullable field below.
  /// </summary>
  private ulong? _gcid;
  public ulong gcid
  {
    get
    {
      return this._gcid.Value;
    }
    set
    {
      this._gcid = new ulong?(value);
    }
  }
  private uint? _killTitle;
  public uint killTitle
  {
    get
    {
      return this._killTitle.Value;
    }
    set
    {
      this._killTitle = new uint?(value);
    }
  }
  /// <summary>
  /// This is a reference field with no default, so the getter returns null until a value is
  /// assigned; forbid_nick behaves the same way.
  /// </summary>
  private string _nick;
  public string nick
  {
    get
    {
      return this._nick;
    }
    set
    {
      this._nick = value;
    }
  }
  private string _forbid_nick;
  public string forbid_nick
  {
    get
    {
      return this._forbid_nick;
    }
    set
    {
      this._forbid_nick = value;
    }
  }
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
  private uint? _hours;
  public uint hours
  {
    get
    {
      return this._hours.Value;
    }
    set
    {
      this._hours = new uint?(value);
    }
  }
  private uint? _ban_op;
  public uint ban_op
  {
    get
    {
      return this._ban_op.Value;
    }
    set
    {
      this._ban_op = new uint?(value);
    }
  }
}
}
