/*
 * Declares message data classes for one package, each pairing plain properties with a static,
 * lazily built description of its fields. Each class's GetPBMsgInfo creates a CPBMessageInfo on
 * its first call and records the class type, package name and message name. It then adds one
 * CPBFieldInfo per property, giving its field number, name, CLR type and wire data type, and calls
 * AddFldInfoFinished. The result is stored in a static field, so later calls return the same
 * instance. Classes holding lists of other messages pass the element type's GetPBMsgInfo result
 * into the field entry, so the element description is built first; four classes declare no fields.
 */
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  public class GangTotemToplistTitle : PBBase.IPBData
  {
    /// <summary>
    /// Description shared by all instances of the class; it stays null until the first GetPBMsgInfo
    /// call fills it.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public GangTotemToplistTitle()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld_info;
      PBBase.CPBMessageInfo pb_msg_info;

    
      // Only the first call builds the description; later calls go straight to the stored
      // instance, so repeated calls never add the fields a second time.
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.GangTotemToplistTitle);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "GangTotemToplistTitle";
        // Field numbers 1 to 3 line up with the properties below; the Nullable<byte> type matches
        // the _rank backing field, and PBDT_UINT8 is the data type recorded for it.
        fld_info = new PBBase.CPBFieldInfo(1, "rank", false, false, null, typeof(System.Nullable<byte>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        fld_info = new PBBase.CPBFieldInfo(2, "title_id", false, false, null, typeof(System.Nullable<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        fld_info = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        // Closes the field list; in every class it comes after the last AddFldInfo call, or right
        // after the names when there are no fields.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }

    public byte rank
    {
      get
      {
        // Reading .Value throws InvalidOperationException when _rank was never assigned, so read
        // rank only after it has been set or filled in.
        return this._rank.Value;
      }
      set 
      {
        this._rank = value;
      }
    }
    
    public int title_id
    {
      get
      {
        // Like rank, this throws InvalidOperationException if title_id has not been assigned.
        return this._title_id.Value;
      }
      set 
      {
        this._title_id = value;
      }
    }
    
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
    /// <summary>
    /// Backing fields are nullable so an unset number can be told apart from zero; _nick is a
    /// reference type and stays null until set.
    /// </summary>
    private System.Nullable<byte> _rank;
    private System.Nullable<int> _title_id;
    private string _nick;
  }
}
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Message with an empty field list: its description carries only the type, package and name, so
  /// an instance holds no data.
  /// </summary>
  public class C2B_GANG_TOTEM_CUP_INFO : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public C2B_GANG_TOTEM_CUP_INFO()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBMessageInfo pb_msg_info;

    
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.C2B_GANG_TOTEM_CUP_INFO);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "C2B_GANG_TOTEM_CUP_INFO";
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }
  }
}
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  public class B2C_GANG_TOTEM_CUP_INFO : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public B2C_GANG_TOTEM_CUP_INFO()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld_info;
      PBBase.CPBMessageInfo pb_msg_info;

    
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.B2C_GANG_TOTEM_CUP_INFO);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "B2C_GANG_TOTEM_CUP_INFO";
        // The element description comes from GangTotemCup.GetPBMsgInfo, called here so that type's
        // description exists before this entry is added; the List type matches the _detail_cup
        // backing field.
        fld_info = new PBBase.CPBFieldInfo(1, "detail_cup", true, true, PackGangTotem.GangTotemCup.GetPBMsgInfo(), typeof(List<PackGangTotem.GangTotemCup>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        fld_info = new PBBase.CPBFieldInfo(2, "award_state", false, false, null, typeof(System.Nullable<byte>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        // Unlike award_state, left_cnt and title_id are entered with the fourth argument true, and
        // their properties below expose Nullable<int> rather than unwrapping .Value.
        fld_info = new PBBase.CPBFieldInfo(3, "left_cnt", false, true, null, typeof(System.Nullable<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        // Passes the same stored GangTotemToplistTitle description that B2C_GANG_TOTEM_CUP_WIPE
        // also uses for its detail_title field.
        fld_info = new PBBase.CPBFieldInfo(4, "detail_title", true, true, PackGangTotem.GangTotemToplistTitle.GetPBMsgInfo(), typeof(List<PackGangTotem.GangTotemToplistTitle>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        fld_info = new PBBase.CPBFieldInfo(5, "title_id", false, true, null, typeof(System.Nullable<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }

    public List<PackGangTotem.GangTotemCup> detail_cup
    {
      get
      {
        return this._detail_cup;
      }
      set 
      {
        this._detail_cup = value;
      }
    }
    
    public byte award_state
    {
      get
      {
        // Throws InvalidOperationException through .Value when award_state was never assigned.
        return this._award_state.Value;
      }
      set 
      {
        this._award_state = value;
      }
    }
    
    /// <summary>
    /// Returns the nullable unchanged, so callers get null instead of an exception when left_cnt
    /// was not set.
    /// </summary>
    public System.Nullable<int> left_cnt
    {
      get
      {
        return this._left_cnt;
      }
      set 
      {
        this._left_cnt = value;
      }
    }
    
    public List<PackGangTotem.GangTotemToplistTitle> detail_title
    {
      get
      {
        return this._detail_title;
      }
      set 
      {
        this._detail_title = value;
      }
    }
    
    public System.Nullable<int> title_id
    {
      get
      {
        return this._title_id;
      }
      set 
      {
        this._title_id = value;
      }
    }
    /// <summary>
    /// Both list fields start as empty lists rather than null, so a new object reports Count 0 for
    /// detail_cup and detail_title; the setters still accept null.
    /// </summary>
    private List<PackGangTotem.GangTotemCup> _detail_cup = new List<PackGangTotem.GangTotemCup>();
    private System.Nullable<byte> _award_state;
    private System.Nullable<int> _left_cnt;
    private List<PackGangTotem.GangTotemToplistTitle> _detail_title = new List<PackGangTotem.GangTotemToplistTitle>();
    private System.Nullable<int> _title_id;
  }
}
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Carries no fields; its description holds only the type, package and message name.
  /// </summary>
  public class C2B_GANG_TOTEM_CUP_WIPE : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public C2B_GANG_TOTEM_CUP_WIPE()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBMessageInfo pb_msg_info;

    
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.C2B_GANG_TOTEM_CUP_WIPE);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "C2B_GANG_TOTEM_CUP_WIPE";
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }
  }
}
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Uses the same three field names as B2C_GANG_TOTEM_CUP_INFO without its cup list or
  /// award_state.
  /// </summary>
  public class B2C_GANG_TOTEM_CUP_WIPE : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public B2C_GANG_TOTEM_CUP_WIPE()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBFieldInfo fld_info;
      PBBase.CPBMessageInfo pb_msg_info;

    
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.B2C_GANG_TOTEM_CUP_WIPE);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "B2C_GANG_TOTEM_CUP_WIPE";
        // These fields are numbered 1 to 3 here. left_cnt and title_id are entered with the fourth
        // argument false, which matches the int properties below that unwrap .Value.
        fld_info = new PBBase.CPBFieldInfo(1, "left_cnt", false, false, null, typeof(System.Nullable<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        fld_info = new PBBase.CPBFieldInfo(2, "detail_title", true, true, PackGangTotem.GangTotemToplistTitle.GetPBMsgInfo(), typeof(List<PackGangTotem.GangTotemToplistTitle>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        fld_info = new PBBase.CPBFieldInfo(3, "title_id", false, false, null, typeof(System.Nullable<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld_info);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }

    public int left_cnt
    {
      get
      {
        // Throws InvalidOperationException through .Value if left_cnt has not been assigned.
        return this._left_cnt.Value;
      }
      set 
      {
        this._left_cnt = value;
      }
    }
    
    public List<PackGangTotem.GangTotemToplistTitle> detail_title
    {
      get
      {
        return this._detail_title;
      }
      set 
      {
        this._detail_title = value;
      }
    }
    
    public int title_id
    {
      get
      {
        // Throws InvalidOperationException through .Value if title_id has not been assigned.
        return this._title_id.Value;
      }
      set 
      {
        this._title_id = value;
      }
    }
    private System.Nullable<int> _left_cnt;
    /// <summary>
    /// Starts as an empty list, so a new message reports no titles instead of null.
    /// </summary>
    private List<PackGangTotem.GangTotemToplistTitle> _detail_title = new List<PackGangTotem.GangTotemToplistTitle>();
    private System.Nullable<int> _title_id;
  }
}
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Carries no fields; only the type, package and message name are recorded.
  /// </summary>
  public class C2B_GANG_TOTEM_CUP_GET : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public C2B_GANG_TOTEM_CUP_GET()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBMessageInfo pb_msg_info;

    
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.C2B_GANG_TOTEM_CUP_GET);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "C2B_GANG_TOTEM_CUP_GET";
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }
  }
}
namespace PackGangTotem
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Carries no fields either, so its description is complete as soon as the names are set.
  /// </summary>
  public class B2C_GANG_TOTEM_CUP_GET : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
    
    public B2C_GANG_TOTEM_CUP_GET()
    {
    }
    
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      PBBase.CPBMessageInfo pb_msg_info;

    
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(PackGangTotem.B2C_GANG_TOTEM_CUP_GET);
        gs_PBMsgInfo.strPkgName = "PackGangTotem";
        gs_PBMsgInfo.strMsgName = "B2C_GANG_TOTEM_CUP_GET";
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      pb_msg_info = gs_PBMsgInfo;
      return pb_msg_info;
  }
  }
}
