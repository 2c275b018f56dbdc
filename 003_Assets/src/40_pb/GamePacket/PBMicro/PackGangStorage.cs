/*
 * Message classes for a gang storage exchange: a paged fetch request and its reply, a sale request
 * listing items, a sale result, and an unsale request by id. Each class keeps its field values in
 * private nullable members, so a field not yet assigned is null. Each class also has one static
 * descriptor that GetPBMsgInfo builds on first call and returns afterwards. The descriptor gives
 * PBBase the package name, message name, type to create, and each field's number, name, CLR type
 * and wire data type. Reply classes that hold lists of GangStorageInfo, and the sale request that
 * holds SaleInfo entries, take the element descriptors from those types' own GetPBMsgInfo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::PBBase;
namespace PackGangStorage {
  #region Messages
  #region Summary

  // C->B
  public class C2B_GANG_STORAGE_GET : pb::IPBData {
    /// <summary>
    /// One descriptor per class, shared by every instance; it stays null until the first
    /// GetPBMsgInfo call.
    /// </summary>
    private static pb::CPBMessageInfo gs_PBMsgInfo;
    #region Fields
    /// <summary>
    /// This stays null until the setter runs, and the getter reads .Value, so reading page_id
    /// before assigning it throws InvalidOperationException.
    /// </summary>
    private ushort? _page_id;
    
    public ushort page_id {
      get { return _page_id.Value; }
      set { _page_id = value; }
    }
    private ushort? _prof;
    
    public ushort prof {
      get { return _prof.Value; }
      set { _prof = value; }
    }
    #endregion
    /// <summary>
    /// The null check makes the build run once: it sets the names and creation type, adds the
    /// fields in number order, then calls AddFldInfoFinished; every later call returns the same
    /// object.
    /// </summary>
    public static pb::CPBMessageInfo GetPBMsgInfo()
    {
      if ( gs_PBMsgInfo == null )
      {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGangStorage";
          gs_PBMsgInfo.strMsgName = "C2B_GANG_STORAGE_GET";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_STORAGE_GET);
          pb::CPBFieldInfo fldInfo;
          // The name string equals the property name and the type arguments equal its CLR type, so
          // a rename or a type change must update this call too.
          fldInfo = new pb::CPBFieldInfo(1, "page_id", false, false, null,
          typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(2, "prof", false, false, null,
          typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          // All fields are added before this call, which closes the descriptor.
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  #endregion

  #region Summary

  // B->C
  public class B2C_GANG_STORAGE_GET : pb::IPBData {
    private static pb::CPBMessageInfo gs_PBMsgInfo;
    #region Fields
    /// <summary>
    /// Unlike most fields in this file, total_count exposes int?, so a caller can read null when it
    /// was never set instead of getting an exception.
    /// </summary>
    private int? _total_count;
    
    public int? total_count {
      get { return _total_count; }
      set { _total_count = value; }
    }
    /// <summary>
    /// The list starts empty, so gang_storages is not null after construction unless the setter
    /// assigns null.
    /// </summary>
    private global::System.Collections.Generic.List< GangStorageInfo> _gang_storages
         = new global::System.Collections.Generic.List< GangStorageInfo>();
    
    public global::System.Collections.Generic.List< GangStorageInfo> gang_storages
    {
      get { return _gang_storages; }
      set { _gang_storages = value; }
    }
    private uint? _gang_size;
    
    public uint gang_size {
      get { return _gang_size.Value; }
      set { _gang_size = value; }
    }
    private uint? _member_size;
    
    public uint member_size {
      get { return _member_size.Value; }
      set { _member_size = value; }
    }
    private int? _count;
    
    public int? count {
      get { return _count; }
      set { _count = value; }
    }
    private int? _member_cnt;
    
    public int? member_cnt {
      get { return _member_cnt; }
      set { _member_cnt = value; }
    }
    #endregion
    public static pb::CPBMessageInfo GetPBMsgInfo()
    {
      if ( gs_PBMsgInfo == null )
      {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGangStorage";
          gs_PBMsgInfo.strMsgName = "B2C_GANG_STORAGE_GET";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_STORAGE_GET);
          pb::CPBFieldInfo fldInfo;
          // The fourth argument is true for total_count, count, member_cnt and the list fields,
          // where the property exposes int? or a list. It is false where the getter unwraps with
          // .Value, so keep it in step with the property's type.
          fldInfo = new pb::CPBFieldInfo(1, "total_count", false, true, null,
          typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          // The third argument is true only for the list fields in this file, and the element
          // descriptor comes from GangStorageInfo.GetPBMsgInfo, which builds it first if needed.
          fldInfo = new pb::CPBFieldInfo(2, "gang_storages", true, true, GangStorageInfo.GetPBMsgInfo(),
          typeof(global::System.Collections.Generic.List< GangStorageInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(3, "gang_size", false, false, null,
          typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(4, "member_size", false, false, null,
          typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(5, "count", false, true, null,
          typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(6, "member_cnt", false, true, null,
          typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          // The fields are registered as numbers 1 to 6, in the same order as the properties
          // above.
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  #endregion

  #region Summary

  // C->B
  public class C2B_GANG_STORAGE_SALE : pb::IPBData {
    private static pb::CPBMessageInfo gs_PBMsgInfo;
    #region Fields
    /// <summary>
    /// The list starts empty, so a request built without adding entries carries no sale_info items.
    /// </summary>
    private global::System.Collections.Generic.List< SaleInfo> _sale_info
         = new global::System.Collections.Generic.List< SaleInfo>();
    
    public global::System.Collections.Generic.List< SaleInfo> sale_info
    {
      get { return _sale_info; }
      set { _sale_info = value; }
    }
    #endregion
    public static pb::CPBMessageInfo GetPBMsgInfo()
    {
      if ( gs_PBMsgInfo == null )
      {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGangStorage";
          gs_PBMsgInfo.strMsgName = "C2B_GANG_STORAGE_SALE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_STORAGE_SALE);
          pb::CPBFieldInfo fldInfo;
          // Each SaleInfo element is described by SaleInfo.GetPBMsgInfo, called here while this
          // descriptor is built.
          fldInfo = new pb::CPBFieldInfo(1, "sale_info", true, true, SaleInfo.GetPBMsgInfo(),
          typeof(global::System.Collections.Generic.List< SaleInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  #endregion

  #region Summary

  // B->C
  public class B2C_GANG_STORAGE_SALE_SUC : pb::IPBData {
    private static pb::CPBMessageInfo gs_PBMsgInfo;
    #region Fields
    private global::System.Collections.Generic.List< GangStorageInfo> _gang_storage
         = new global::System.Collections.Generic.List< GangStorageInfo>();
    
    public global::System.Collections.Generic.List< GangStorageInfo> gang_storage
    {
      get { return _gang_storage; }
      set { _gang_storage = value; }
    }
    private uint? _cid;
    
    public uint cid {
      get { return _cid.Value; }
      set { _cid = value; }
    }
    /// <summary>
    /// Here total_count and member_cnt unwrap with .Value, unlike the int? properties of the same
    /// names in B2C_GANG_STORAGE_GET, so reading either before it is set throws.
    /// </summary>
    private int? _total_count;
    
    public int total_count {
      get { return _total_count.Value; }
      set { _total_count = value; }
    }
    private int? _member_cnt;
    
    public int member_cnt {
      get { return _member_cnt.Value; }
      set { _member_cnt = value; }
    }
    #endregion
    public static pb::CPBMessageInfo GetPBMsgInfo()
    {
      if ( gs_PBMsgInfo == null )
      {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGangStorage";
          gs_PBMsgInfo.strMsgName = "B2C_GANG_STORAGE_SALE_SUC";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_STORAGE_SALE_SUC);
          pb::CPBFieldInfo fldInfo;
          // This is the same repeated GangStorageInfo pattern as gang_storages in
          // B2C_GANG_STORAGE_GET, registered here as field 1.
          fldInfo = new pb::CPBFieldInfo(1, "gang_storage", true, true, GangStorageInfo.GetPBMsgInfo(),
          typeof(global::System.Collections.Generic.List< GangStorageInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(2, "cid", false, false, null,
          typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          // The fourth argument is false here, matching the non-nullable int property, whereas the
          // total_count of B2C_GANG_STORAGE_GET uses true.
          fldInfo = new pb::CPBFieldInfo(3, "total_count", false, false, null,
          typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          fldInfo = new pb::CPBFieldInfo(4, "member_cnt", false, false, null,
          typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  #endregion

  #region Summary

  // C->B
  public class C2B_GANG_STORAGE_UNSALE : pb::IPBData {
    private static pb::CPBMessageInfo gs_PBMsgInfo;
    #region Fields
    /// <summary>
    /// The only field of the unsale request; the getter throws if id was never assigned.
    /// </summary>
    private uint? _id;
    
    public uint id {
      get { return _id.Value; }
      set { _id = value; }
    }
    #endregion
    public static pb::CPBMessageInfo GetPBMsgInfo()
    {
      if ( gs_PBMsgInfo == null )
      {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGangStorage";
          gs_PBMsgInfo.strMsgName = "C2B_GANG_STORAGE_UNSALE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_STORAGE_UNSALE);
          pb::CPBFieldInfo fldInfo;
          // The id is registered as field 1 with the UINT32 data type, the same wire type as cid
          // in the sale result.
          fldInfo = new pb::CPBFieldInfo(1, "id", false, false, null,
          typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); 
          gs_PBMsgInfo.AddFldInfo(fldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  #endregion
  #endregion
}
#endregion Designer generated code
