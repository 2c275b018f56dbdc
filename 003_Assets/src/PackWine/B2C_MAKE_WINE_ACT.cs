/*
 * Describes a message carrying a time window and a style id as three int32 fields, with metadata
 * built once and cached in a static field for the PBBase layer.
 */
namespace PackWine
{
  using System;
  using PBBase;

  public class B2C_MAKE_WINE_ACT : IPBData
  {
    public B2C_MAKE_WINE_ACT()
    {}
    /// <summary>
    /// Builds the metadata on the first call and returns that same cached instance on every later
    /// call; fields are registered as numbers 1 to 3 before AddFldInfoFinished.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "82360_B2C_MAKE_WINE_ACT";
        gs_PBMsgInfo.strPkgName = "PackWine";
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, "act_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, "act_end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)3, "style_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));

        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MAKE_WINE_ACT);

        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }

    static CPBMessageInfo gs_PBMsgInfo;

    /// <summary>
    /// A null backing value means never assigned, so reading act_begin_time before setting it
    /// throws InvalidOperationException from Nullable.Value.
    /// </summary>
    private System.Nullable<Int32> _act_begin_time;
    
    public Int32 act_begin_time
    {
      get
      {
        return _act_begin_time.Value;
      }
      set
      {
        _act_begin_time = new System.Nullable<Int32>(value);
      }
    }
    private System.Nullable<Int32> _act_end_time;
    
    public Int32 act_end_time
    {
      get
      {
        return _act_end_time.Value;
      }
      set
      {
        _act_end_time = new System.Nullable<Int32>(value);
      }
    }
    /// <summary>
    /// style_id follows the same rule: it must be set before it is read.
    /// </summary>
    private System.Nullable<Int32> _style_id;
    
    public Int32 style_id
    {
      get
      {
        return _style_id.Value;
      }
      set
      {
        _style_id = new System.Nullable<Int32>(value);
      }
    }
  }

}
