/*
 * Defines messages for the PackPetShenge package. Each message keeps its values in nullable
 * backing fields and has a static descriptor that GetPBMsgInfo builds on first use and returns
 * unchanged afterwards. The descriptor records each field's number, name, CLR type and
 * PBMSG_DATATYPE. M2C_PET_SHENGE_UPGRADE carries ch_pet_id and order_by. Both DRESS_APPEAR classes
 * add is_dress as field 3. Within each descriptor build, every AddFldInfo call comes before
 * AddFldInfoFinished.
 */
using PBBase;

namespace PackPetShenge
{
public class M2C_PET_SHENGE_UPGRADE : IPBData
{
    /// <summary>
    /// The getter unwraps the nullable backing field with .Value, so reading ch_pet_id before it
    /// has been set throws InvalidOperationException rather than returning 0.
    /// </summary>
    public int ch_pet_id
    {
        get { return _ch_pet_id.Value; }
        set { _ch_pet_id = value; }
    }
    public int order_by
    {
        get { return _order_by.Value; }
        set { _order_by = value; }
    }
    
    #pragma warning disable 169
    /// <summary>
    /// One descriptor is shared by all instances of this class; it stays null until GetPBMsgInfo
    /// first runs.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    
    /// <summary>
    /// Nullable, so a field that was never assigned stays distinct from one set to 0.
    /// </summary>
    private int? _ch_pet_id;
    private int? _order_by;
    #pragma warning restore 169
    
    public M2C_PET_SHENGE_UPGRADE()
    {
    }
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        // Lazy build: the first call creates and fills the descriptor, and later calls go straight
        // to the return. Nothing here ever clears the cached value.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_SHENGE_UPGRADE);
            gs_PBMsgInfo.strMsgName = "M2C_PET_SHENGE_UPGRADE";
            gs_PBMsgInfo.strPkgName = "PackPetShenge";
            
            CPBFieldInfo pbFldInfo;
            
            // Field 1 binds the name ch_pet_id to a 32-bit int. The number, the name string and
            // the typeof must agree with the property above, or the descriptor describes the wrong
            // member.
            pbFldInfo = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            // Runs only after every field is added, so a new field must be registered above this
            // call.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}

/// <summary>
/// Same layout as the upgrade message, plus is_dress as field 3. Like the int getters, the is_dress
/// getter throws if it is read while unset.
/// </summary>
public class C2M_PET_SHENGE_DRESS_APPEAR : IPBData
{
    public int ch_pet_id
    {
        get { return _ch_pet_id.Value; }
        set { _ch_pet_id = value; }
    }
    public int order_by
    {
        get { return _order_by.Value; }
        set { _order_by = value; }
    }
    public bool is_dress
    {
        get { return _is_dress.Value; }
        set { _is_dress = value; }
    }
    
    #pragma warning disable 169
    private static CPBMessageInfo gs_PBMsgInfo;
    
    private int? _ch_pet_id;
    private int? _order_by;
    private bool? _is_dress;
    #pragma warning restore 169
    
    public C2M_PET_SHENGE_DRESS_APPEAR()
    {
    }
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_SHENGE_DRESS_APPEAR);
            gs_PBMsgInfo.strMsgName = "C2M_PET_SHENGE_DRESS_APPEAR";
            gs_PBMsgInfo.strPkgName = "PackPetShenge";
            
            CPBFieldInfo pbFldInfo;
            
            pbFldInfo = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            // is_dress pairs typeof(bool) with PBDT_BOOL. If the property type changes, both
            // arguments must change together.
            pbFldInfo = new CPBFieldInfo(3, "is_dress", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}

/// <summary>
/// Matches C2M_PET_SHENGE_DRESS_APPEAR field for field, but keeps its own static descriptor, whose
/// tpCreateMsg and strMsgName refer to this class.
/// </summary>
public class M2C_PET_SHENGE_DRESS_APPEAR : IPBData
{
    public int ch_pet_id
    {
        get { return _ch_pet_id.Value; }
        set { _ch_pet_id = value; }
    }
    public int order_by
    {
        get { return _order_by.Value; }
        set { _order_by = value; }
    }
    public bool is_dress
    {
        get { return _is_dress.Value; }
        set { _is_dress = value; }
    }
    
    #pragma warning disable 169
    private static CPBMessageInfo gs_PBMsgInfo;
    
    private int? _ch_pet_id;
    private int? _order_by;
    private bool? _is_dress;
    #pragma warning restore 169
    
    public M2C_PET_SHENGE_DRESS_APPEAR()
    {
    }
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        // The cache here is separate from the other classes' caches; building one descriptor never
        // fills another.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_SHENGE_DRESS_APPEAR);
            gs_PBMsgInfo.strMsgName = "M2C_PET_SHENGE_DRESS_APPEAR";
            gs_PBMsgInfo.strPkgName = "PackPetShenge";
            
            CPBFieldInfo pbFldInfo;
            
            pbFldInfo = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(3, "is_dress", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}}
