/*
 * Declares six data classes that implement PBBase.IPBData, and each one builds a static
 * PBBase.CPBMessageInfo descriptor listing its numbered fields, their value types and any nested
 * descriptors. A descriptor is built on the first GetPBMsgInfo call and then reused. A class whose
 * fields hold other messages calls those classes' GetPBMsgInfo while building its own:
 * PKM2C_JB_TASK_FINISH pulls in monster_status and PackReward.RewardEquipItem, and
 * PKM2C_JB_TASK_MONSTER_UPDATE pulls in monster_info, which pulls in PackGarnetor.pos. Scalar
 * values sit in Nullable backing fields so an unset value is told apart from zero or false, while
 * lists and nested messages are plain references that stay null until assigned.
 */
namespace PackJb
{
  //M2C
  public class PKM2C_JB_TASK_FINISH: PBBase.IPBData
  {
    /// <summary>
    /// Shared by every instance of this class; null until the first GetPBMsgInfo call fills it,
    /// after which the same object is returned on each call.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    
    /// <summary>
    /// HasValue stays false until the task_id setter runs, so an absent value can be told apart
    /// from an explicit 0.
    /// </summary>
    private System.Nullable<uint> _task_id;
    
    private System.Nullable<uint> _task_type;
    
    private System.Nullable<bool> _is_success;
    
    /// <summary>
    /// Reference to the list itself; stays null until the monsters setter assigns one.
    /// </summary>
    private System.Collections.Generic.List<monster_status> _monsters;
    
    private System.Collections.Generic.List<PackReward.RewardEquipItem> _reward;
    
    
    /// <summary>
    /// Leaves every Nullable field without a value and both lists null, so reading task_id,
    /// task_type or is_success on a fresh instance throws until the setters have run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PKM2C_JB_TASK_FINISH()
    {
    }
    
    /// <summary>
    /// Builds the descriptor only while the static field is null and returns the cached object on
    /// later calls, so field layout work runs once per class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld;
      PBBase.CPBMessageInfo msginfo_local;
      if (gs_PBMsgInfo == null)
      {
        // The new descriptor is stored in the static field before its fields are added, and the
        // steps below fill that same object in place.
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        // All six classes pass the same argument, 114624, for the package name, while each passes
        // its own argument for the message name.
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114624);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114898);
        // Records this class's own type on the descriptor next to its names.
        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JB_TASK_FINISH);
        // Field number 1, not repeated, with no nested descriptor (null), since it is a scalar of
        // type uint; uint fields in this file use code 16.
        fld = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(uint), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        fld = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114960), false, false, null, typeof(uint), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // The bool fields in this file use code 17, where uint fields use 16.
        fld = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47096), false, false, null, typeof(bool), 17, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // Both flags are true here, as they are for every List-typed field in this file. The
        // element descriptor comes from monster_status.GetPBMsgInfo, which builds monster_status's
        // descriptor first if it does not exist yet.
        fld = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60246), true, true, monster_status.GetPBMsgInfo(), typeof(System.Collections.Generic.List<monster_status>), 21, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // Same list pattern as field 4, with the element descriptor taken from
        // PackReward.RewardEquipItem.
        fld = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64110), true, true, PackReward.RewardEquipItem.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackReward.RewardEquipItem>), 21, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // Runs after all five AddFldInfo calls and before the descriptor is returned, so no field
        // is added after it.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      msginfo_local = gs_PBMsgInfo;
      return msginfo_local;
    }
    
    public uint task_id
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Nullable.Value throws InvalidOperationException when no value was set, for example when
        // a message is read whose task_id was never filled in.
        return this._task_id.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Wrapping the value marks the field as set even for 0, so a later read returns 0 rather
        // than throwing.
        this._task_id = new System.Nullable<uint>(value);
      }
    }
    
    public uint task_type
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws the same way as task_id when task_type was never set.
        return this._task_type.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._task_type = new System.Nullable<uint>(value);
      }
    }
    
    public bool is_success
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws when is_success was never set; an unset value does not read as false.
        return this._is_success.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._is_success = new System.Nullable<bool>(value);
      }
    }
    
    public System.Collections.Generic.List<monster_status> monsters
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Returns the stored list reference, not a copy, so changes made through it change this
        // message; null if no list was ever assigned.
        return this._monsters;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Stores the caller's list as is, null included; later changes to that list are seen
        // through this message.
        this._monsters = value;
      }
    }
    
    public System.Collections.Generic.List<PackReward.RewardEquipItem> reward
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._reward;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._reward = value;
      }
    }
  }
  
  
  /// <summary>
  /// monster_status is the element type of PKM2C_JB_TASK_FINISH field 4 and holds two scalar
  /// fields, a uint and a bool, each backed by a Nullable.
  /// </summary>
  public class monster_status: PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    
    private System.Nullable<uint> _monster_baseid;
    
    private System.Nullable<bool> _isdead;
    
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public monster_status()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld;
      PBBase.CPBMessageInfo msginfo_local;
      if (gs_PBMsgInfo == null)
      {
        // Built like the PKM2C_JB_TASK_FINISH descriptor, but only two fields are added before
        // AddFldInfoFinished.
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114624);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114982);
        gs_PBMsgInfo.tpCreateMsg = typeof(monster_status);
        fld = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(115014), false, false, null, typeof(uint), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        fld = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(115046), false, false, null, typeof(bool), 17, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      msginfo_local = gs_PBMsgInfo;
      return msginfo_local;
    }
    
    public uint monster_baseid
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws when monster_baseid was never set.
        return this._monster_baseid.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._monster_baseid = new System.Nullable<uint>(value);
      }
    }
    
    public bool isdead
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws when isdead was never set, so callers cannot treat a missing value as false.
        return this._isdead.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._isdead = new System.Nullable<bool>(value);
      }
    }
  }
  
  
  /// <summary>
  /// monster_info is the element type of PKM2C_JB_TASK_MONSTER_UPDATE field 1 and pairs a uint with
  /// a nested PackGarnetor.pos message.
  /// </summary>
  public class monster_info: PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    private System.Nullable<uint> _aoi_id;
    
    /// <summary>
    /// Nested message held by reference; null until the curpos setter runs, and the descriptor for
    /// this field is PackGarnetor.pos's own.
    /// </summary>
    private PackGarnetor.pos _curpos;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public monster_info()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld;
      PBBase.CPBMessageInfo msginfo_local;
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114624);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94578);
        gs_PBMsgInfo.tpCreateMsg = typeof(monster_info);
        fld = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18550), false, false, null, typeof(uint), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // A single nested message: both flags are false as for scalars, but the code is 21, the
        // same as the list-of-message fields, and PackGarnetor.pos.GetPBMsgInfo supplies the
        // nested descriptor.
        fld = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94562), false, false, PackGarnetor.pos.GetPBMsgInfo(), typeof(PackGarnetor.pos), 21, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      msginfo_local = gs_PBMsgInfo;
      return msginfo_local;
    }
    
    public uint aoi_id
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws when aoi_id was never set.
        return this._aoi_id.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._aoi_id = new System.Nullable<uint>(value);
      }
    }
    
    public PackGarnetor.pos curpos
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Returns the stored pos reference, null if never assigned.
        return this._curpos;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._curpos = value;
      }
    }
  }
  
  
  /// <summary>
  /// PKM2C_JB_TASK_MONSTER_UPDATE carries only a list of monster_info entries.
  /// </summary>
  public class PKM2C_JB_TASK_MONSTER_UPDATE: PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    
    private System.Collections.Generic.List<monster_info> _monsters;
    
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PKM2C_JB_TASK_MONSTER_UPDATE()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld;
      PBBase.CPBMessageInfo msginfo_local;
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114624);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(115062);
        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JB_TASK_MONSTER_UPDATE);
        // Passes the same name argument, 60246, as field 4 of PKM2C_JB_TASK_FINISH, but the
        // element descriptor here is monster_info rather than monster_status.
        fld = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60246), true, true, monster_info.GetPBMsgInfo(), typeof(System.Collections.Generic.List<monster_info>), 21, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      msginfo_local = gs_PBMsgInfo;
      return msginfo_local;
    }
    
    public System.Collections.Generic.List<monster_info> monsters
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Null until a list is assigned; the reference is handed out without copying.
        return this._monsters;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._monsters = value;
      }
    }
  }
  
  
  /// <summary>
  /// PKM2C_JB_TASK_UPDATE holds a uint, a byte and a list of uint values, added as fields 1 to 3 in
  /// that order.
  /// </summary>
  public class PKM2C_JB_TASK_UPDATE: PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    
    private System.Nullable<uint> _type;
    
    /// <summary>
    /// Byte-sized value kept in a Nullable like the other scalars, so 0 and unset stay distinct.
    /// </summary>
    private System.Nullable<byte> _status;
    
    private System.Collections.Generic.List<uint> _arrived_ids;
    
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PKM2C_JB_TASK_UPDATE()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld;
      PBBase.CPBMessageInfo msginfo_local;
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114624);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(115122);
        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JB_TASK_UPDATE);
        fld = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39012), false, false, null, typeof(uint), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // The only byte field in this file, using code 14.
        fld = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(byte), 14, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        // A list of scalars: both flags are true as for the message lists, but there is no nested
        // descriptor (null), and the code is 16, the same as for a single uint.
        fld = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114784), true, true, null, typeof(System.Collections.Generic.List<uint>), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      msginfo_local = gs_PBMsgInfo;
      return msginfo_local;
    }
    
    public uint type
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws when type was never set.
        return this._type.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._type = new System.Nullable<uint>(value);
      }
    }
    
    public byte status
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws when status was never set.
        return this._status.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._status = new System.Nullable<byte>(value);
      }
    }
    
    public System.Collections.Generic.List<uint> arrived_ids
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Returns the stored list, or null if none was assigned.
        return this._arrived_ids;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._arrived_ids = value;
      }
    }
  }
  
  
  /// <summary>
  /// PKM2C_JB_MONSTER_ARRIVED carries a single repeated uint field.
  /// </summary>
  public class PKM2C_JB_MONSTER_ARRIVED: PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    
    private System.Collections.Generic.List<uint> _aoi_ids;
    
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PKM2C_JB_MONSTER_ARRIVED()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld;
      PBBase.CPBMessageInfo msginfo_local;
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114624);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(115166);
        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JB_MONSTER_ARRIVED);
        // Same pattern as arrived_ids in PKM2C_JB_TASK_UPDATE: flags true, no nested descriptor,
        // code 16.
        fld = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19948), true, true, null, typeof(System.Collections.Generic.List<uint>), 16, false, false);
        gs_PBMsgInfo.AddFldInfo(fld);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      msginfo_local = gs_PBMsgInfo;
      return msginfo_local;
    }
    
    public System.Collections.Generic.List<uint> aoi_ids
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Returns the stored list reference; null if never assigned.
        return this._aoi_ids;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._aoi_ids = value;
      }
    }
  }
}
