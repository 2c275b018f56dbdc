/*
 * Describes two request messages with int fields for the dragon stamp slot actions. Each class
 * owns a lazily built static CPBMessageInfo that records its message name, package, concrete type
 * and an ordered list of field descriptors. GetPBMsgInfo builds that descriptor on its first call
 * and returns the same instance afterwards. The typed properties read and write nullable backing
 * fields.
 */
namespace PackDragonStamp
{
  using System.Runtime.CompilerServices;
  using IPBData = PBBase.IPBData;
  using CPBMessageInfo = PBBase.CPBMessageInfo;
  using CPBFieldInfo = PBBase.CPBFieldInfo;

  public class C2M_DRAGON_STAMPS_PUTSLOT: IPBData
  {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public C2M_DRAGON_STAMPS_PUTSLOT()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
    {
      // The descriptor is created only while the static field is null, so every later call returns
      // the same shared object and the field list is never appended twice.
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "C2M_DRAGON_STAMPS_PUTSLOT";
        gs_PBMsgInfo.strPkgName = "com.road.yishi.proto.activity.dragon";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DRAGON_STAMPS_PUTSLOT);
        // Fields are added in tag order 1, 2, 3, and AddFldInfoFinished is called only after the
        // last one, closing the list for this message.
        CPBFieldInfo pbFldInfo;
        // 可选字段: int32 stamp_id
        pbFldInfo = new CPBFieldInfo(1, "stamp_id",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 skill_id
        pbFldInfo = new CPBFieldInfo(2, "skill_id",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 slot_index
        pbFldInfo = new CPBFieldInfo(3, "slot_index",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Reading a property whose backing int? was never set or decoded throws
    /// InvalidOperationException from Nullable.Value, while assigning any int, 0 included, marks it
    /// as set.
    /// </summary>
    public int stamp_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._stamp_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._stamp_id = value; }
    }

    public int skill_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._skill_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._skill_id = value; }
    }

    public int slot_index
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._slot_index.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._slot_index = value; }
    }
    
    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    /// <summary>
    /// Null means the optional field is absent; the three backing fields match tags 1 to 3
    /// registered above.
    /// </summary>
    private int? _stamp_id;
    
    private int? _skill_id;
    
    private int? _slot_index;
  }

  public class C2M_DRAGON_STAMPS_OPEN: IPBData
  {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public C2M_DRAGON_STAMPS_OPEN()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "C2M_DRAGON_STAMPS_OPEN";
        gs_PBMsgInfo.strPkgName = "com.road.yishi.proto.activity.dragon";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DRAGON_STAMPS_OPEN);
        CPBFieldInfo pbFldInfo;
        // 可选字段: int32 skill_id
        pbFldInfo = new CPBFieldInfo(1, "skill_id",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 slot_index
        pbFldInfo = new CPBFieldInfo(2, "slot_index",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    public int skill_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._skill_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._skill_id = value; }
    }

    public int slot_index
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._slot_index.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._slot_index = value; }
    }
    
    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    private int? _skill_id;
    
    private int? _slot_index;
  }
}
