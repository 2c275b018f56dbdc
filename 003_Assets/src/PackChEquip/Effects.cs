/*
 * Describes a set of optional equipment stat values as a message type: each stat is a nullable
 * field, and a static descriptor lists every field's number, name and CLR type for the PBBase
 * library. The properties only store and return values, so a field stays null until something
 * assigns it. GetPBMsgInfo builds the descriptor on its first call and returns that same object
 * afterwards. It adds field entries in ascending field-number order and calls AddFldInfoFinished
 * after the last one.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::PBBase;
namespace PackChEquip {

  /// <summary>
  /// Implements pb::IPBData; the members here only hold values, and the class enforces no range or
  /// consistency rules on any stat.
  /// </summary>
  public class Effects : pb::IPBData {

    #region Constructor

    /// <summary>
    /// Leaves every backing field null, so a fresh instance carries no stat values at all, which is
    /// not the same as carrying zeros.
    /// </summary>
    public Effects(){}

    #endregion

    #region MessageFieldNumber

    #endregion

    #region Field
    /// <summary>
    /// Static, so one descriptor is shared by every Effects instance; it stays null until the first
    /// GetPBMsgInfo call fills it.
    /// </summary>
    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   max_hp = 1
    //   optional int64 max_hp
    private System.Nullable<long> _max_hp;
    /// <summary>
    /// Null means the value was never set, and assigning null clears it again. Unlike most stats
    /// here it is a long, matching the int64 marking above.
    /// </summary>
    public System.Nullable<long> max_hp {
      get { return _max_hp; }
      set { _max_hp = value; }
    }

    //   max_attack = 2
    //   optional int32 max_attack
    private System.Nullable<int> _max_attack;
    public System.Nullable<int> max_attack {
      get { return _max_attack; }
      set { _max_attack = value; }
    }

    //   min_attack = 3
    //   optional int32 min_attack
    private System.Nullable<int> _min_attack;
    /// <summary>
    /// Nothing ties min_attack to max_attack, so a value larger than max_attack is stored as given.
    /// </summary>
    public System.Nullable<int> min_attack {
      get { return _min_attack; }
      set { _min_attack = value; }
    }

    //   defence_phy = 6
    //   optional int32 defence_phy
    private System.Nullable<int> _defence_phy;
    /// <summary>
    /// Field numbers jump from 3 to 6 here; 4 and 5 are used nowhere in this class, and the
    /// descriptor entries skip them as well.
    /// </summary>
    public System.Nullable<int> defence_phy {
      get { return _defence_phy; }
      set { _defence_phy = value; }
    }

    //   defence_magic = 7
    //   optional int32 defence_magic
    private System.Nullable<int> _defence_magic;
    public System.Nullable<int> defence_magic {
      get { return _defence_magic; }
      set { _defence_magic = value; }
    }

    //   douzhi = 8
    //   optional int32 douzhi
    private System.Nullable<int> _douzhi;
    public System.Nullable<int> douzhi {
      get { return _douzhi; }
      set { _douzhi = value; }
    }

    //   critical_hit = 9
    //   optional int32 critical_hit
    private System.Nullable<int> _critical_hit;
    public System.Nullable<int> critical_hit {
      get { return _critical_hit; }
      set { _critical_hit = value; }
    }

    //   dodge = 10
    //   optional int32 dodge
    private System.Nullable<int> _dodge;
    public System.Nullable<int> dodge {
      get { return _dodge; }
      set { _dodge = value; }
    }

    //   parry = 11
    //   optional int32 parry
    private System.Nullable<int> _parry;
    public System.Nullable<int> parry {
      get { return _parry; }
      set { _parry = value; }
    }

    //   addi_harm = 12
    //   optional int32 addi_harm
    private System.Nullable<int> _addi_harm;
    public System.Nullable<int> addi_harm {
      get { return _addi_harm; }
      set { _addi_harm = value; }
    }

    //   reduce_harm = 13
    //   optional int32 reduce_harm
    private System.Nullable<int> _reduce_harm;
    public System.Nullable<int> reduce_harm {
      get { return _reduce_harm; }
      set { _reduce_harm = value; }
    }

    //   kill_force = 14
    //   optional int32 kill_force
    private System.Nullable<int> _kill_force;
    public System.Nullable<int> kill_force {
      get { return _kill_force; }
      set { _kill_force = value; }
    }

    //   luck = 15
    //   optional int32 luck
    private System.Nullable<int> _luck;
    public System.Nullable<int> luck {
      get { return _luck; }
      set { _luck = value; }
    }

    //   attack = 16
    //   optional int64 attack
    private System.Nullable<long> _attack;
    /// <summary>
    /// This is the second long-typed stat; the descriptor lists it with typeof(long) and the same
    /// trailing code as max_hp.
    /// </summary>
    public System.Nullable<long> attack {
      get { return _attack; }
      set { _attack = value; }
    }

    //   max_hp_perc = 17
    //   optional float max_hp_perc
    private System.Nullable<float> _max_hp_perc;
    /// <summary>
    /// From here on every stat is a nullable float. The names end in _perc, but nothing in this
    /// class scales or bounds them, so for example 0.1f and 10f are both stored unchanged.
    /// </summary>
    public System.Nullable<float> max_hp_perc {
      get { return _max_hp_perc; }
      set { _max_hp_perc = value; }
    }

    //   attack_perc = 18
    //   optional float attack_perc
    private System.Nullable<float> _attack_perc;
    public System.Nullable<float> attack_perc {
      get { return _attack_perc; }
      set { _attack_perc = value; }
    }

    //   defence_phy_perc = 19
    //   optional float defence_phy_perc
    private System.Nullable<float> _defence_phy_perc;
    public System.Nullable<float> defence_phy_perc {
      get { return _defence_phy_perc; }
      set { _defence_phy_perc = value; }
    }

    //   defence_magic_perc = 20
    //   optional float defence_magic_perc
    private System.Nullable<float> _defence_magic_perc;
    public System.Nullable<float> defence_magic_perc {
      get { return _defence_magic_perc; }
      set { _defence_magic_perc = value; }
    }

    //   douzhi_perc = 21
    //   optional float douzhi_perc
    private System.Nullable<float> _douzhi_perc;
    public System.Nullable<float> douzhi_perc {
      get { return _douzhi_perc; }
      set { _douzhi_perc = value; }
    }

    //   critical_hit_perc = 22
    //   optional float critical_hit_perc
    private System.Nullable<float> _critical_hit_perc;
    public System.Nullable<float> critical_hit_perc {
      get { return _critical_hit_perc; }
      set { _critical_hit_perc = value; }
    }

    //   dodge_perc = 23
    //   optional float dodge_perc
    private System.Nullable<float> _dodge_perc;
    public System.Nullable<float> dodge_perc {
      get { return _dodge_perc; }
      set { _dodge_perc = value; }
    }

    //   parry_perc = 24
    //   optional float parry_perc
    private System.Nullable<float> _parry_perc;
    public System.Nullable<float> parry_perc {
      get { return _parry_perc; }
      set { _parry_perc = value; }
    }

    //   addi_harm_value_perc = 25
    //   optional float addi_harm_value_perc
    private System.Nullable<float> _addi_harm_value_perc;
    public System.Nullable<float> addi_harm_value_perc {
      get { return _addi_harm_value_perc; }
      set { _addi_harm_value_perc = value; }
    }

    //   reduce_harm_value_perc = 26
    //   optional float reduce_harm_value_perc
    private System.Nullable<float> _reduce_harm_value_perc;
    public System.Nullable<float> reduce_harm_value_perc {
      get { return _reduce_harm_value_perc; }
      set { _reduce_harm_value_perc = value; }
    }

    //   luck_perc = 27
    //   optional float luck_perc
    private System.Nullable<float> _luck_perc;
    public System.Nullable<float> luck_perc {
      get { return _luck_perc; }
      set { _luck_perc = value; }
    }

    /// <summary>
    /// Returns the shared descriptor and builds it only on the first call. Callers get the same
    /// instance on every later call, so it should be treated as shared.
    /// </summary>
    public static pb::CPBMessageInfo GetPBMsgInfo() {
        // The null check is the only guard: once the field is assigned, the descriptor is reused
        // and none of the setup below runs again.
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          // The package and message names are fixed strings that identify this message as Effects
          // in PackChEquip.
          gs_PBMsgInfo.strPkgName = "PackChEquip";
          gs_PBMsgInfo.strMsgName = "Effects";
          // Records the message's own type; Effects has a public parameterless constructor, so
          // this type can be instantiated without arguments.
          gs_PBMsgInfo.tpCreateMsg = typeof(Effects);
          // One local is reused for every entry, which works because each object is passed to
          // AddFldInfo before the variable is reassigned.
          pb::CPBFieldInfo fieldInfo;
          // Every entry follows one pattern: field number, field name, the CLR type matching the
          // property, and a numeric code. In this file that code is 13 for long fields, 12 for int
          // fields and 18 for float fields, and the fourth argument is true for all of these
          // optional fields.
          fieldInfo = new pb::CPBFieldInfo(1, "max_hp", false, true, null, typeof(long), 13, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "max_attack", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "min_attack", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "defence_phy", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "defence_magic", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(8, "douzhi", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(9, "critical_hit", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(10, "dodge", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(11, "parry", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(12, "addi_harm", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(13, "reduce_harm", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(14, "kill_force", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(15, "luck", false, true, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          // This long field comes after the int fields and uses 13 again, so the code follows the
          // field's type, not its position.
          fieldInfo = new pb::CPBFieldInfo(16, "attack", false, true, null, typeof(long), 13, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          // Float entries run from 17 to 27 with no gaps, each paired with typeof(float) and code
          // 18.
          fieldInfo = new pb::CPBFieldInfo(17, "max_hp_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(18, "attack_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(19, "defence_phy_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(20, "defence_magic_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(21, "douzhi_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(22, "critical_hit_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(23, "dodge_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(24, "parry_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(25, "addi_harm_value_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(26, "reduce_harm_value_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(27, "luck_perc", false, true, null, typeof(float), 18, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          // Called once, after all 25 field entries have been added and before the descriptor is
          // returned.
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        // Every call, first or later, reaches this return with the same static object.
        return gs_PBMsgInfo;
    }

    #endregion
  }
}

#endregion Designer generated code
