/*
 * Describes one equipment record for the PBBase message system: nullable backing fields hold the
 * values, and a single static CPBMessageInfo describes how each of the 13 fields is numbered,
 * named and typed. GetPBMsgInfo builds that description on its first call and returns the cached
 * instance afterwards. While building, it calls GetPBMsgInfo on Effects, PetBaowu, SpiritEffect,
 * RuneEffect and PetEvoEffect, so their descriptions exist before ChEquip's is finished. The
 * properties expose the backing fields. id and equip_id are non-nullable and read through .Value,
 * while every other property passes null through when the value is unset.
 */
namespace PackChEquip {
  using PBBase;
  using System;
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  
  /// Class ChEquip
  public class ChEquip : IPBData {
    /// Cached message description
    private static CPBMessageInfo gs_PBMsgInfo;

    /// Int32 id
    private int? _id;
    
    /// Int32 equip_id
    private int? _equip_id;
    
    /// Byte is_bind
    private System.Byte? _is_bind;
    
    /// Int32 use_expire
    private int? _use_expire;
    
    /// Int32 fight_capacity
    private int? _fight_capacity;
    
    /// List<Effects> addi_effect_values
    private List<Effects> _addi_effect_values;
    
    /// String mixer_nick
    private System.String _mixer_nick;

    /// PetBaowu pet_baowu
    private PetBaowu _pet_baowu;

    /// List<Effects> chaos_effect_values
    private List<Effects> _chaos_effect_values;

    /// SpiritEffect spirit
    private SpiritEffect _spirit;

    /// RuneEffect rune
    private RuneEffect _rune;

    /// PetEvoEffect pet_evo
    private PetEvoEffect _pet_evo;

    /// Int32 pk_effect_type
    private int? _pk_effect_type;

    /// Constructor
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChEquip() {
    }
    
    /// Getter for GetPBMsgInfo
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo() {
      // The description is built lazily, only on the first call, and shared by every ChEquip
      // instance. Later calls skip the whole block and return the stored object.
      if (gs_PBMsgInfo == null) {
        CPBFieldInfo new_fld;
        // The static field is assigned before any fields are added. Any call that arrives after
        // this point finds it non-null and returns this same object.
        gs_PBMsgInfo = new CPBMessageInfo();
        // The package string is spelled "PackCHEquip", with a capital H, while the C# namespace is
        // PackChEquip. Only the string is stored in the description.
        gs_PBMsgInfo.strPkgName = "PackCHEquip";
        gs_PBMsgInfo.strMsgName = "ChEquip";
        // Records ChEquip as the type attached to this message description, next to the package
        // and message names.
        gs_PBMsgInfo.tpCreateMsg = typeof(ChEquip);
        // The arguments are field number, field name, two flags, the nested message description
        // (null for scalars), the CLR type and the wire data type. The second flag is false only
        // for id and equip_id, the two fields whose properties are non-nullable.
        new_fld = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        // is_bind is declared as PBDT_UINT8 with CLR type Byte, so its values are limited to 0
        // through 255.
        new_fld = new CPBFieldInfo(3, "is_bind", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(4, "use_expire", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(5, "fight_capacity", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        // The first flag is true only for the two List<Effects> fields, numbers 6 and 9. Passing
        // Effects.GetPBMsgInfo() here makes the Effects description get built before this field is
        // added.
        new_fld = new CPBFieldInfo(6, "addi_effect_values", true, true, Effects.GetPBMsgInfo(), typeof(System.Collections.Generic.List<Effects>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(7, "mixer_nick", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        // This is a nested message field, so PetBaowu's description is obtained first and stored
        // with the field.
        new_fld = new CPBFieldInfo(8, "pet_baowu", false, true, PetBaowu.GetPBMsgInfo(), typeof(PetBaowu), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        // This is a second list of the same Effects element type as field 6, under number 9. Both
        // fields take their element description from Effects.GetPBMsgInfo().
        new_fld = new CPBFieldInfo(9, "chaos_effect_values", true, true, Effects.GetPBMsgInfo(), typeof(System.Collections.Generic.List<Effects>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(10, "spirit", false, true, SpiritEffect.GetPBMsgInfo(), typeof(SpiritEffect), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(11, "rune", false, true, RuneEffect.GetPBMsgInfo(), typeof(RuneEffect), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        new_fld = new CPBFieldInfo(12, "pet_evo", false, true, PetEvoEffect.GetPBMsgInfo(), typeof(PetEvoEffect), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        // Field 13 is the last one added. ChEquipSimple has no field with this name.
        new_fld = new CPBFieldInfo(13, "pk_effect_type", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        // Called once, only after the thirteenth AddFldInfo, and only on the path that built the
        // description.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      // Returns the same instance on every call after the first.
      return gs_PBMsgInfo;
    }
    
    /// Property accessor for id
    public int id {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Nullable<int>.Value throws InvalidOperationException when _id was never assigned. So
        // reading id before it is set or decoded fails instead of returning 0.
        return this._id.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._id = value;
      }
    }
    
    /// Property accessor for equip_id
    public int equip_id {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Like id, reading equip_id throws InvalidOperationException until a value has been
        // assigned.
        return this._equip_id.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._equip_id = value;
      }
    }
    
    /// Property accessor for is_bind
    public System.Byte? is_bind {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns null when is_bind was never assigned, so callers can tell a missing value apart
        // from 0.
        return this._is_bind;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._is_bind = value;
      }
    }
    
    /// Property accessor for use_expire
    public int? use_expire {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns null when use_expire was never assigned.
        return this._use_expire;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._use_expire = value;
      }
    }
    
    /// Property accessor for fight_capacity
    public int? fight_capacity {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns null when fight_capacity was never assigned.
        return this._fight_capacity;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._fight_capacity = value;
      }
    }
    
    /// Property accessor for addi_effect_values
    public List<Effects> addi_effect_values {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns the stored list reference itself, not a copy. It is null until something assigns
        // a list, and changes made through it alter this object.
        return this._addi_effect_values;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        // Stores the caller's list reference, so later changes the caller makes to that list show
        // up here.
        this._addi_effect_values = value;
      }
    }
    
    /// Property accessor for mixer_nick
    public System.String mixer_nick {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this._mixer_nick;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._mixer_nick = value;
      }
    }

    /// Property accessor for pet_baowu
    public PetBaowu pet_baowu {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns the stored PetBaowu reference, which is null until assigned.
        return this._pet_baowu;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._pet_baowu = value;
      }
    }

    /// Property accessor for chaos_effect_values
    public List<Effects> chaos_effect_values {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns the list reference itself; it is null until assigned and is separate from
        // addi_effect_values.
        return this._chaos_effect_values;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._chaos_effect_values = value;
      }
    }

    /// Property accessor for spirit
    public SpiritEffect spirit {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns the stored SpiritEffect reference, which is null until assigned.
        return this._spirit;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._spirit = value;
      }
    }

    /// Property accessor for rune
    public RuneEffect rune {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this._rune;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._rune = value;
      }
    }

    /// Property accessor for pet_evo
    public PetEvoEffect pet_evo {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this._pet_evo;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._pet_evo = value;
      }
    }

    /// Property accessor for pk_effect_type
    public int? pk_effect_type {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns null when pk_effect_type was never assigned; this field exists only in ChEquip.
        return this._pk_effect_type;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._pk_effect_type = value;
      }
    }
  }
}
