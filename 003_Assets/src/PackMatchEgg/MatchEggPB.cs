/*
 * Declares the PackMatchEgg message classes, each implementing IPBData, holding its values in
 * private backing fields and exposing a static GetPBMsgInfo that describes the message to PBBase.
 * The description gives the package name, the message name, the class type and a numbered
 * CPBFieldInfo for each field. It is built on the first call and cached in a per-class static. The
 * two messages that carry rooms ask MatchRoom for its own description while building theirs. Four
 * classes have no fields and describe only their name and type.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackMatchEgg
{
  // B2C_MATCH_EGG_INFO
  public class B2C_MATCH_EGG_INFO: IPBData
  {
    /// <summary>
    /// Cached description for this class; it stays null until the first GetPBMsgInfo call and is
    /// then reused.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// Stays null until assigned; nothing here creates an empty list.
    /// </summary>
    private System.Collections.Generic.List<MatchRoom> _room_list;
    public System.Collections.Generic.List<MatchRoom> room_list
    {
      get { return this._room_list; }
      set {  this._room_list = value;}
    }
    private Nullable<int> _not_activated_room_num;
    public Nullable<int> not_activated_room_num
    {
      get { return this._not_activated_room_num; }
      set { this._not_activated_room_num = value; }
    }
    private Nullable<float> _exchange_rate;
    /// <summary>
    /// Unlike not_activated_room_num, this property is exposed as a plain float even though it is
    /// stored as nullable.
    /// </summary>
    public float exchange_rate
    {
      // Casting an unset Nullable<float> throws InvalidOperationException, so read this only after
      // a value has been assigned.
      get { return (float)this._exchange_rate; }
      set { this._exchange_rate = value; }
    }
    /// <summary>
    /// Builds the description once and returns the same instance on every call. The fields are
    /// registered in tag order 1 to 3, and AddFldInfoFinished is called only after the last
    /// AddFldInfo.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_INFO";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_INFO);
          CPBFieldInfo fldInfo;
          // Calling MatchRoom.GetPBMsgInfo here builds or fetches the nested description before
          // this field is registered, so the room_list entry refers to it.
          fldInfo = new CPBFieldInfo(1, "room_list", true, true, MatchRoom.GetPBMsgInfo(), typeof(List<MatchRoom>), 21, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new CPBFieldInfo(2, "not_activated_room_num", false, true, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new CPBFieldInfo(3, "exchange_rate", false, false, null, typeof(Single), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  // B2C_MATCH_EGG_INFO_UPDATE
  public class B2C_MATCH_EGG_INFO_UPDATE: IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo = null;
    private MatchRoom _room;
    public MatchRoom room
    {
      get { return this._room; }
      set {  this._room = value;}
    }
    private Nullable<int> _not_activated_room_num;
    public Nullable<int> not_activated_room_num
    {
      get { return this._not_activated_room_num; }
      set { this._not_activated_room_num = value; }
    }
    /// <summary>
    /// Follows the same build-once pattern as B2C_MATCH_EGG_INFO. It registers a single MatchRoom
    /// field instead of a list, plus the same tag-2 field.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_INFO_UPDATE";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_INFO_UPDATE);
          CPBFieldInfo fldInfo;
          // Uses the same nested MatchRoom description as room_list, but declares the field type
          // as MatchRoom rather than List<MatchRoom>.
          fldInfo = new CPBFieldInfo(1, "room", false, false, MatchRoom.GetPBMsgInfo(), typeof(MatchRoom), 21, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new CPBFieldInfo(2, "not_activated_room_num", false, true, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  // C2B_MATCH_EGG_ADD_ROOM
  public class C2B_MATCH_EGG_ADD_ROOM: IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// With no AddFldInfo calls, the description carries only the package name, the message name
    /// and the type before it is finished.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_ADD_ROOM";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_ADD_ROOM);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  // B2C_MATCH_EGG_ADD_ROOM
  public class B2C_MATCH_EGG_ADD_ROOM: IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// Like C2B_MATCH_EGG_ADD_ROOM, this message registers no fields, so only its name and type are
    /// described.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_ADD_ROOM";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_ADD_ROOM);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  // C2B_MATCH_EGG_SET
  public class C2B_MATCH_EGG_SET: IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo = null;
    private Nullable<int> _room_id;
    public int room_id
    {
      // Reading .Value on an unset room_id throws InvalidOperationException, so callers must
      // assign it before it is read.
      get { return this._room_id.Value; }
      set { this._room_id = value; }
    }
    private Nullable<int> _equip_id;
    public Nullable<int> equip_id
    {
      // Unlike room_id, this property can return null, so leaving equip_id unset is representable.
      get { return this._equip_id; }
      set { this._equip_id = value; }
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_SET";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_SET);
          CPBFieldInfo fldInfo;
          fldInfo = new CPBFieldInfo(1, "room_id", false, false, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new CPBFieldInfo(2, "equip_id", false, true, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  // B2C_MATCH_EGG_SET
  public class B2C_MATCH_EGG_SET: IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// This message has no fields, so AddFldInfoFinished follows directly after the name and type
    /// are set.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_SET";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_SET);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  // C2B_MATCH_EGG_PUT_PET
  public class C2B_MATCH_EGG_PUT_PET: IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo = null;
    private Nullable<int> _room_id;
    /// <summary>
    /// As in C2B_MATCH_EGG_SET, this getter throws InvalidOperationException until a value is
    /// assigned. The same holds for pet_id below.
    /// </summary>
    public int room_id
    {
      get { return this._room_id.Value; }
      set { this._room_id = value; }
    }
    private Nullable<int> _pet_id;
    public int pet_id
    {
      get { return this._pet_id.Value; }
      set { this._pet_id = value; }
    }
    private System.Collections.Generic.List<int> _sort_ids;
    public System.Collections.Generic.List<int> sort_ids
    {
      // Returns null until a list is assigned.
      get { return this._sort_ids; }
      set {  this._sort_ids = value;}
    }
    private Nullable<int> _equip_id;
    public Nullable<int> equip_id
    {
      get { return this._equip_id; }
      set { this._equip_id = value; }
    }
    /// <summary>
    /// Registers four fields with tags 1 to 4, following the property order, then finishes the
    /// description. The tag-4 equip_id uses the same arguments as equip_id in C2B_MATCH_EGG_SET.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMatchEgg";
          gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_PUT_PET";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_PUT_PET);
          CPBFieldInfo fldInfo;
          fldInfo = new CPBFieldInfo(1, "room_id", false, false, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new CPBFieldInfo(2, "pet_id", false, false, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          // This is the only list-of-integers field in the file. It uses the same type code, 12,
          // as the single Int32 fields, and differs from them in its List<Int32> type and its two
          // leading true flags.
          fldInfo = new CPBFieldInfo(3, "sort_ids", true, true, null, typeof(List<Int32>), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new CPBFieldInfo(4, "equip_id", false, true, null, typeof(Int32), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
}
