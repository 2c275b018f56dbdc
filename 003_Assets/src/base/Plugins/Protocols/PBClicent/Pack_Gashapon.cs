/*
 * Defines message types for the Pack_Gashapon package that plug into the PBBase serialization
 * layer through IPBData. Each type builds a static CPBMessageInfo on its first GetPBMsgInfo call.
 * It registers one CPBFieldInfo per field, giving the field number, name, CLR type and wire
 * datatype, then closes the description with AddFldInfoFinished. Types that hold other messages
 * fetch the nested type's info while building their own, so the child description exists before
 * the parent points to it. B2C_GASHAPON_GET holds a gashapon_info, and B2C_GASHAPON_CNTS holds a
 * list of gashapon_cnt. Scalar fields sit in Nullable backing fields, so an unset value can be
 * told apart from zero.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace PackGashapon {
  #region Messages

  public class C2B_GASHAPON_GET : PBBase.IPBData
  {
    /// <summary>
    /// Cached description shared by all instances of the type; it stays null until the first
    /// GetPBMsgInfo call fills it.
    /// </summary>
    private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    /// <summary>
    /// Nullable so that "not set" differs from 0; the getter reads .Value, which throws
    /// InvalidOperationException until a value has been assigned.
    /// </summary>
    private             Nullable<uint> _update_time;

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        // The description is built only once, and later calls return the same object.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Pack_Gashapon";
            gs_PBMsgInfo.strMsgName = "C2B_GASHAPON_GET";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GASHAPON_GET);

            // Field 1 is an unsigned 32-bit integer with no nested message, so the nested-info
            // argument is null.
            PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(
                1, "update_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            // Called after all fields have been added, to mark the field list complete.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public uint update_time {
      get { return _update_time.Value; }
      set { _update_time = value; }
    }
  }

  public class B2C_GASHAPON_GET : PBBase.IPBData
  {
    private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    private             Nullable<uint> _update_time;
    /// <summary>
    /// A plain reference rather than Nullable, so the getter returns null when unset instead of
    /// throwing.
    /// </summary>
    private           PackGashapon.gashapon_info _gashapons;
    private             Nullable<uint> _start_time;
    private             Nullable<uint> _end_time;

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Pack_Gashapon";
            gs_PBMsgInfo.strMsgName = "B2C_GASHAPON_GET";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GASHAPON_GET);

            PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(
                1, "update_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            // Calling gashapon_info.GetPBMsgInfo here builds or reuses the nested type's
            // description before it is attached to field 2. Unlike the scalar fields, its fourth
            // argument is true and its datatype is PBDT_MESSAGE.
            fieldInfo = new PBBase.CPBFieldInfo(
                2, "gashapons", false, true, PackGashapon.gashapon_info.GetPBMsgInfo(), typeof(PackGashapon.gashapon_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            fieldInfo = new PBBase.CPBFieldInfo(
                3, "start_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            fieldInfo = new PBBase.CPBFieldInfo(
                4, "end_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            // Fields 1 to 4 are registered in number order before the list is finished.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public uint update_time {
      get { return _update_time.Value; }
      set { _update_time = value; }
    }
    public PackGashapon.gashapon_info gashapons {
      get { return _gashapons; }
      set { _gashapons = value; }
    }
    
    /// <summary>
    /// Like update_time, reading start_time or end_time before assigning it throws.
    /// </summary>
    public uint start_time {
      get { return _start_time.Value; }
      set { _start_time = value; }
    }
    
    public uint end_time {
      get { return _end_time.Value; }
      set { _end_time = value; }
    }
  }

  public class gashapon_cnt : PBBase.IPBData
  {
    private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    /// <summary>
    /// Both fields are signed 32-bit (PBDT_INT32), unlike the uint timestamps in the GET messages.
    /// </summary>
    private             Nullable<int> _id;
    private             Nullable<int> _use_times;

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Pack_Gashapon";
            gs_PBMsgInfo.strMsgName = "gashapon_cnt";
            gs_PBMsgInfo.tpCreateMsg = typeof(gashapon_cnt);

            PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(
                1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            fieldInfo = new PBBase.CPBFieldInfo(
                2, "use_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public int id {
      get { return _id.Value; }
      set { _id = value; }
    }
    public int use_times {
      get { return _use_times.Value; }
      set { _use_times = value; }
    }
  }

  public class B2C_GASHAPON_CNTS : PBBase.IPBData
  {
    private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    /// <summary>
    /// Null until assigned, because the type never creates an empty list itself.
    /// </summary>
    private scg::List<PackGashapon.gashapon_cnt> _cnts;

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Pack_Gashapon";
            gs_PBMsgInfo.strMsgName = "B2C_GASHAPON_CNTS";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GASHAPON_CNTS);

            // Describes a repeated field: the CLR type is a List of gashapon_cnt, while the nested
            // info is gashapon_cnt's own description. The third argument is true here but false
            // for the single gashapons field of B2C_GASHAPON_GET.
            PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(
                1, "cnts", true, true, PackGashapon.gashapon_cnt.GetPBMsgInfo(), typeof(scg::List<PackGashapon.gashapon_cnt>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public scg::List<PackGashapon.gashapon_cnt> cnts {
      get { return _cnts; }
      set { _cnts = value; }
    }
  }

  public class equip : PBBase.IPBData
  {
    private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    private             Nullable<int> _equip_id;
    private             Nullable<int> _equip_num;
    /// <summary>
    /// Held and registered as a 32-bit int like the other two fields, not as a bool.
    /// </summary>
    private             Nullable<int> _is_gold;

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Pack_Gashapon";
            gs_PBMsgInfo.strMsgName = "equip";
            gs_PBMsgInfo.tpCreateMsg = typeof(equip);

            PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(
                1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            fieldInfo = new PBBase.CPBFieldInfo(
                2, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            fieldInfo = new PBBase.CPBFieldInfo(
                3, "is_gold", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public int equip_id {
      get { return _equip_id.Value; }
      set { _equip_id = value; }
    }
    public int equip_num {
      get { return _equip_num.Value; }
      set { _equip_num = value; }
    }
    /// <summary>
    /// Throws if read before it is set, like equip_id and equip_num.
    /// </summary>
    public int is_gold {
      get { return _is_gold.Value; }
      set { _is_gold = value; }
    }
  }

  #endregion
  
}
