/*
 * Describes seven message types of the PackFamily package. Each is a PBBase.IPBData with
 * nullable-backed fields, public properties and a static GetPBMsgInfo. On its first call,
 * GetPBMsgInfo builds a PBBase.CPBMessageInfo holding the message name, the package name, the type
 * to instantiate and one CPBFieldInfo per field. It caches that object in a per-class static
 * field, so later calls return the same instance. Each field entry pairs a field number with a
 * name matching a property, a CLR type and a data type code. M2C_FAMILY_CREATE nests another
 * message, and building its description also builds B2C_FAMILY_GET_MY_FAMILY's.
 */
namespace PackFamily
{

  /// <summary>
  /// Carries a single nested message in field 1; a new instance holds null in data until it is set.
  /// </summary>
  public class M2C_FAMILY_CREATE
    : PBBase.IPBData
  {
    /// <summary>
    /// Shared by every instance of this class and null until the first GetPBMsgInfo call fills it.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    private B2C_FAMILY_GET_MY_FAMILY _data;
    #endregion
    #region define constructor
    /// <summary>
    /// The constructor sets nothing, so data starts as null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public M2C_FAMILY_CREATE()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      // Only the first call builds the description; each later call goes straight to the return
      // and gets the same cached object.
      if (M2C_FAMILY_CREATE.gs_PBMsgInfo == null)
      {
        // The new instance is stored in the static field before its name, type and fields are
        // filled in.
        M2C_FAMILY_CREATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        M2C_FAMILY_CREATE.gs_PBMsgInfo.strMsgName = "M2C_FAMILY_CREATE";
        M2C_FAMILY_CREATE.gs_PBMsgInfo.strPkgName = "PackFamily";
        M2C_FAMILY_CREATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_CREATE);
        PBBase.CPBFieldInfo field;
        // Field 1 is message-typed, so it passes the nested type's description and CLR type.
        // Calling B2C_FAMILY_GET_MY_FAMILY.GetPBMsgInfo here builds that description first if it
        // does not exist yet.
        field = new PBBase.CPBFieldInfo(1, "data", false, false, B2C_FAMILY_GET_MY_FAMILY.GetPBMsgInfo(), typeof(B2C_FAMILY_GET_MY_FAMILY), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        M2C_FAMILY_CREATE.gs_PBMsgInfo.AddFldInfo(field);
        // Called once, after every field of this message has been added.
        M2C_FAMILY_CREATE.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_FAMILY_CREATE.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    /// <summary>
    /// Plain reference property with no checks; null is accepted and returned as is.
    /// </summary>
    public B2C_FAMILY_GET_MY_FAMILY data
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._data;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._data = value;
      }
    }
    #endregion
  }

  /// <summary>
  /// Holds one 32-bit integer, type, in field 1.
  /// </summary>
  public class C2M_FAMILY_UPGRADE
    : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    /// <summary>
    /// Has no value on a fresh instance and gets one only when the setter runs.
    /// </summary>
    private System.Nullable<int> _type;
    #endregion
    #region define constructor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public C2M_FAMILY_UPGRADE()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      // Same lazy pattern as M2C_FAMILY_CREATE; the description is built once and then reused.
      if (C2M_FAMILY_UPGRADE.gs_PBMsgInfo == null)
      {
        C2M_FAMILY_UPGRADE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        C2M_FAMILY_UPGRADE.gs_PBMsgInfo.strMsgName = "C2M_FAMILY_UPGRADE";
        C2M_FAMILY_UPGRADE.gs_PBMsgInfo.strPkgName = "PackFamily";
        C2M_FAMILY_UPGRADE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FAMILY_UPGRADE);
        PBBase.CPBFieldInfo field;
        // Scalar entry: no nested description (null), CLR type int and the PBDT_INT32 data type
        // code.
        field = new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        C2M_FAMILY_UPGRADE.gs_PBMsgInfo.AddFldInfo(field);
        C2M_FAMILY_UPGRADE.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2M_FAMILY_UPGRADE.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    public int type
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Reads Nullable.Value, so reading type before it was ever set throws
        // InvalidOperationException instead of returning 0.
        return this._type.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Every assignment stores a value. For example, type = 0 leaves HasValue true and the
        // getter then returns 0, and the property offers no way back to the unset state.
        this._type = new System.Nullable<int>(value);
      }
    }
    #endregion
  }

   /// <summary>
   /// Same shape and field description as C2M_FAMILY_UPGRADE, one int32 field named type numbered
   /// 1, registered under its own message name.
   /// </summary>
   public class M2C_FAMILY_UPGRADE
    : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    private System.Nullable<int> _type;
    #endregion
    #region define constructor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public M2C_FAMILY_UPGRADE()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_FAMILY_UPGRADE.gs_PBMsgInfo == null)
      {
        M2C_FAMILY_UPGRADE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        M2C_FAMILY_UPGRADE.gs_PBMsgInfo.strMsgName = "M2C_FAMILY_UPGRADE";
        M2C_FAMILY_UPGRADE.gs_PBMsgInfo.strPkgName = "PackFamily";
        M2C_FAMILY_UPGRADE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_UPGRADE);
        PBBase.CPBFieldInfo field;
        field = new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        M2C_FAMILY_UPGRADE.gs_PBMsgInfo.AddFldInfo(field);
        M2C_FAMILY_UPGRADE.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_FAMILY_UPGRADE.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    public int type
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws InvalidOperationException if type was never assigned, just as in
        // C2M_FAMILY_UPGRADE.
        return this._type.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._type = new System.Nullable<int>(value);
      }
    }
    #endregion
  }


 /// <summary>
 /// Holds one string, title, in field 1.
 /// </summary>
 public class C2M_FAMILY_CHANGE_NICK
    : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    private string _title;
    #endregion
    #region define constructor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public C2M_FAMILY_CHANGE_NICK()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo == null)
      {
        C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo.strMsgName = "C2M_FAMILY_CHANGE_NICK";
        C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo.strPkgName = "PackFamily";
        C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FAMILY_CHANGE_NICK);
        PBBase.CPBFieldInfo field;
        // String entry with a null nested description, CLR type string and PBDT_STRING.
        field = new PBBase.CPBFieldInfo(1, "title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
        C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo.AddFldInfo(field);
        C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2M_FAMILY_CHANGE_NICK.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    public string title
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Returns null on a fresh instance, since the constructor leaves _title unset.
        return this._title;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // No validation or trimming; the value, including null or an empty string, is stored
        // exactly as given.
        this._title = value;
      }
    }
    #endregion
  }

   /// <summary>
   /// Mirrors C2M_FAMILY_CHANGE_NICK: one string field title numbered 1, registered under its own
   /// name.
   /// </summary>
   public class M2C_FAMILY_CHANGE_NICK
    : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    private string _title;
    #endregion
    #region define constructor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public M2C_FAMILY_CHANGE_NICK()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo == null)
      {
        M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo.strMsgName = "M2C_FAMILY_CHANGE_NICK";
        M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo.strPkgName = "PackFamily";
        M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_CHANGE_NICK);
        PBBase.CPBFieldInfo field;
        field = new PBBase.CPBFieldInfo(1, "title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
        M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo.AddFldInfo(field);
        M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_FAMILY_CHANGE_NICK.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    public string title
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._title;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._title = value;
      }
    }
    #endregion
  }

  /// <summary>
  /// Two fields: family_id as int32 in field 1 and is_quxiao as bool in field 2.
  /// </summary>
  public class C2B_FAMILY_JOIN
    : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    private System.Nullable<int> _family_id;
    /// <summary>
    /// Unlike _family_id, this backing field is exposed unchanged through a nullable property.
    /// </summary>
    private System.Nullable<bool> _is_quxiao;
    #endregion
    #region define constructor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public C2B_FAMILY_JOIN()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (C2B_FAMILY_JOIN.gs_PBMsgInfo == null)
      {
        C2B_FAMILY_JOIN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        C2B_FAMILY_JOIN.gs_PBMsgInfo.strMsgName = "C2B_FAMILY_JOIN";
        C2B_FAMILY_JOIN.gs_PBMsgInfo.strPkgName = "PackFamily";
        C2B_FAMILY_JOIN.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_JOIN);
        PBBase.CPBFieldInfo field;
        // Field numbers follow the order of AddFldInfo calls here, 1 then 2, before
        // AddFldInfoFinished closes the list.
        field = new PBBase.CPBFieldInfo(1, "family_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        C2B_FAMILY_JOIN.gs_PBMsgInfo.AddFldInfo(field);
        // The fourth argument is true only for the two is_quxiao entries; these are also the only
        // properties in the namespace declared as nullable.
        field = new PBBase.CPBFieldInfo(2, "is_quxiao", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
        C2B_FAMILY_JOIN.gs_PBMsgInfo.AddFldInfo(field);
        C2B_FAMILY_JOIN.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2B_FAMILY_JOIN.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    public int family_id
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Throws InvalidOperationException when family_id was never set, because no HasValue check
        // comes first.
        return this._family_id.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._family_id = new System.Nullable<int>(value);
      }
    }
    /// <summary>
    /// Returns null when unset, so callers see three states: null, false and true.
    /// </summary>
    public System.Nullable<bool> is_quxiao
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._is_quxiao;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Assigning null clears the value again, which family_id's setter cannot do.
        this._is_quxiao = value;
      }
    }
    #endregion
  }

  /// <summary>
  /// Same two fields, numbering and flags as C2B_FAMILY_JOIN, registered as B2C_FAMILY_JOIN. The
  /// two descriptions are separate objects, so changing one does not change the other.
  /// </summary>
  public class B2C_FAMILY_JOIN
    : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    #region define field
    private System.Nullable<int> _family_id;
    private System.Nullable<bool> _is_quxiao;
    #endregion
    #region define constructor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public B2C_FAMILY_JOIN()
    {
    }
    #endregion
    #region define method
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (B2C_FAMILY_JOIN.gs_PBMsgInfo == null)
      {
        B2C_FAMILY_JOIN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        B2C_FAMILY_JOIN.gs_PBMsgInfo.strMsgName = "B2C_FAMILY_JOIN";
        B2C_FAMILY_JOIN.gs_PBMsgInfo.strPkgName = "PackFamily";
        B2C_FAMILY_JOIN.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_JOIN);
        PBBase.CPBFieldInfo field;
        field = new PBBase.CPBFieldInfo(1, "family_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        B2C_FAMILY_JOIN.gs_PBMsgInfo.AddFldInfo(field);
        // As in C2B_FAMILY_JOIN, the fourth argument is true for is_quxiao, matching its nullable
        // property.
        field = new PBBase.CPBFieldInfo(2, "is_quxiao", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
        B2C_FAMILY_JOIN.gs_PBMsgInfo.AddFldInfo(field);
        B2C_FAMILY_JOIN.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return B2C_FAMILY_JOIN.gs_PBMsgInfo;
    }
    #endregion
    #region define property
    public int family_id
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Same rule as the other int getters: an unset family_id throws InvalidOperationException.
        return this._family_id.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._family_id = new System.Nullable<int>(value);
      }
    }
    public System.Nullable<bool> is_quxiao
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Passes the nullable through unchanged; a fresh instance returns null.
        return this._is_quxiao;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._is_quxiao = value;
      }
    }
    #endregion
  }
}
