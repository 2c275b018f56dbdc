/*
 * Defines the message types of the PackDragonStamp package: request classes prefixed C2M, reply
 * classes prefixed M2C, and the Slot and SlotDetail records nested inside the M2C_DRAGON_STAMPS
 * reply. Each class builds its CPBMessageInfo lazily on the first GetPBMsgInfo call and caches it
 * in a static field. That metadata gives the class type, message name, package name and one
 * CPBFieldInfo per field number. A field of a nested message type takes that type's metadata, so
 * asking for M2C_DRAGON_STAMPS builds Slot, and Slot in turn builds SlotDetail. Scalar int fields
 * are kept in Nullable<int> backing fields, and list fields start out null.
 */
namespace PackDragonStamp
{
using System;
using System.Collections.Generic;
using PBBase;

  //Message Slot
  public class Slot : IPBData
  {
    /// <summary>
    /// Cached metadata shared by every Slot instance; it stays null until GetPBMsgInfo first runs.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;

    public Slot()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      // The null check means the metadata is built once, and every later call returns that same
      // instance.
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(Slot);
        gs_PBMsgInfo.strMsgName = "Slot";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        CPBFieldInfo fldInfo;
    // Field numbers run 1, 2, 3 in the order they are added, each paired with its wire name and
    // CLR type.
    fldInfo = new CPBFieldInfo(1, "skill_id", false, false, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        // Calling SlotDetail.GetPBMsgInfo here builds the nested message's metadata first, so the
        // details field carries a finished description of its element type.
        fldInfo = new CPBFieldInfo(2, "details", true, true, SlotDetail.GetPBMsgInfo(), typeof(List<SlotDetail>), 21, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(3, "active", true, true, null, typeof(List<int>), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        // Called once after the last AddFldInfo, closing the sequence of type, names, fields and
        // finish that every class in this file follows.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }



    //Fileds declaration
    private System.Nullable<int> _skill_id;
    public int skill_id
    {
      get
      {
        // Reading .Value on a never-assigned Nullable throws InvalidOperationException, so
        // skill_id must be set before it is read.
        return this._skill_id.Value;
      }
      set
      {
        // Wrapping the value marks the field as assigned; there is no way to clear it back to
        // unset through this property.
        _skill_id = new System.Nullable<int>(value);
      }
    }

    private List<SlotDetail> _details;
    public List<SlotDetail> details
    {
      get
      {
        // Returns the stored list reference itself, or null if nothing was assigned, so changes
        // made by a caller are seen by this message.
        return this._details;
      }
      set
      {
        this._details = value;
      }
    }

    private List<int> _active;
    public List<int> active
    {
      get
      {
        return this._active;
      }
      set
      {
        // Stores the given reference as is; a null argument is accepted.
        this._active = value;
      }
    }





  }

  //Message SlotDetail
  public class SlotDetail : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    public SlotDetail()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(SlotDetail);
        gs_PBMsgInfo.strMsgName = "SlotDetail";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        CPBFieldInfo fldInfo;
    fldInfo = new CPBFieldInfo(1, "slot_index", false, false, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
    // stamp_id is the only field in this class whose property exposes Nullable<int> directly.
    fldInfo = new CPBFieldInfo(2, "stamp_id", false, true, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }



    //Fileds declaration
    private System.Nullable<int> _slot_index;
    public int slot_index
    {
      get
      {
        // Like the other plain int properties, this throws if slot_index was never set.
        return this._slot_index.Value;
      }
      set
      {
        _slot_index = new System.Nullable<int>(value);
      }
    }

    private System.Nullable<int> _stamp_id;
    /// <summary>
    /// Callers can test HasValue and assign null here, which the slot_index property does not
    /// allow.
    /// </summary>
    public System.Nullable<int> stamp_id
    {
      get
      {
        return this._stamp_id;
      }
      set
      {
        this._stamp_id = value;
      }
    }



  }

  //Message C2M_DRAGON_STAMPS
  public class C2M_DRAGON_STAMPS : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    public C2M_DRAGON_STAMPS()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DRAGON_STAMPS);
        gs_PBMsgInfo.strMsgName = "C2M_DRAGON_STAMPS";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        // This request has no fields, but its metadata is still finished so it is handled like
        // every other message.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }


  }

  //Message M2C_DRAGON_STAMPS
  public class M2C_DRAGON_STAMPS : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    public M2C_DRAGON_STAMPS()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DRAGON_STAMPS);
        gs_PBMsgInfo.strMsgName = "M2C_DRAGON_STAMPS";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        CPBFieldInfo fldInfo;
    fldInfo = new CPBFieldInfo(1, "stamp_ids", true, true, null, typeof(List<int>), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new CPBFieldInfo(2, "war_flags", true, true, null, typeof(List<int>), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
    // Building Slot's metadata here also builds SlotDetail's, so one call on this class prepares
    // the whole nested chain.
    fldInfo = new CPBFieldInfo(3, "slots", true, true, Slot.GetPBMsgInfo(), typeof(List<Slot>), 21, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
    // shenbin_lv is the only scalar in this reply; the other three fields are lists.
    fldInfo = new CPBFieldInfo(4, "shenbin_lv", false, false, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }



    //Fileds declaration
    private List<int> _stamp_ids;
    public List<int> stamp_ids
    {
      get
      {
        return this._stamp_ids;
      }
      set
      {
        this._stamp_ids = value;
      }
    }

    private List<int> _war_flags;
    public List<int> war_flags
    {
      get
      {
        return this._war_flags;
      }
      set
      {
        this._war_flags = value;
      }
    }

    private List<Slot> _slots;
    public List<Slot> slots
    {
      get
      {
        return this._slots;
      }
      set
      {
        this._slots = value;
      }
    }

    private System.Nullable<int> _shenbin_lv;
    public int shenbin_lv
    {
      get
      {
        // Throws InvalidOperationException if a received reply never assigned shenbin_lv.
        return this._shenbin_lv.Value;
      }
      set
      {
        _shenbin_lv = new System.Nullable<int>(value);
      }
    }





  }

  //Message C2M_DRAGON_STAMPS_GET
  public class C2M_DRAGON_STAMPS_GET : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    public C2M_DRAGON_STAMPS_GET()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DRAGON_STAMPS_GET);
        gs_PBMsgInfo.strMsgName = "C2M_DRAGON_STAMPS_GET";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        CPBFieldInfo fldInfo;
    // This request and the GET reply below each declare a single field 1 named stamp_id of type
    // int.
    fldInfo = new CPBFieldInfo(1, "stamp_id", false, false, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }



    //Fileds declaration
    private System.Nullable<int> _stamp_id;
    public int stamp_id
    {
      get
      {
        // Must be assigned before it is read, or reading Value throws.
        return this._stamp_id.Value;
      }
      set
      {
        _stamp_id = new System.Nullable<int>(value);
      }
    }


  }

  //Message M2C_DRAGON_STAMPS_GET
  public class M2C_DRAGON_STAMPS_GET : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    public M2C_DRAGON_STAMPS_GET()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DRAGON_STAMPS_GET);
        gs_PBMsgInfo.strMsgName = "M2C_DRAGON_STAMPS_GET";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        CPBFieldInfo fldInfo;
    // The reply describes stamp_id exactly as the request does.
    fldInfo = new CPBFieldInfo(1, "stamp_id", false, false, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }



    //Fileds declaration
    private System.Nullable<int> _stamp_id;
    public int stamp_id
    {
      get
      {
        return this._stamp_id.Value;
      }
      set
      {
        _stamp_id = new System.Nullable<int>(value);
      }
    }


  }

  //Message C2M_DRAGON_STAMPS_LVUP
  public class C2M_DRAGON_STAMPS_LVUP : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    public C2M_DRAGON_STAMPS_LVUP()
    {
    }

    static public CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DRAGON_STAMPS_LVUP);
        gs_PBMsgInfo.strMsgName = "C2M_DRAGON_STAMPS_LVUP";
        gs_PBMsgInfo.strPkgName = "PackDragonStamp";
        CPBFieldInfo fldInfo;
    // Same single stamp_id field as the GET request, registered as field 1 under its own message
    // name.
    fldInfo = new CPBFieldInfo(1, "stamp_id", false, false, null, typeof(int), 12, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }



    //Fileds declaration
    private System.Nullable<int> _stamp_id;
    public int stamp_id
    {
      get
      {
        // Reading before assignment throws, as in the other scalar getters.
        return this._stamp_id.Value;
      }
      set
      {
        _stamp_id = new System.Nullable<int>(value);
      }
    }


  }
}
