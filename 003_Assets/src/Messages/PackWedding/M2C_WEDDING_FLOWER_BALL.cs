/*
 * Defines a message with one Int64 field, begin_time, registered as field 1. GetPBMsgInfo builds,
 * finalizes and caches the descriptor on the first call and returns the cached one afterwards.
 */
namespace PackWedding
{
  using System;
  using PBBase;

  public class M2C_WEDDING_FLOWER_BALL : IPBData
  {
    public M2C_WEDDING_FLOWER_BALL()
    {}
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "82327_M2C_WEDDING_FLOWER_BALL";
        gs_PBMsgInfo.strPkgName = "PackWedding";
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, "begin_time", false, false, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false));

        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WEDDING_FLOWER_BALL);

        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }

    static CPBMessageInfo gs_PBMsgInfo;

    /// <summary>
    /// Stays null until begin_time is assigned, so reading the property first throws
    /// InvalidOperationException from Nullable.Value.
    /// </summary>
    private System.Nullable<Int64> _begin_time;
    
    public Int64 begin_time
    {
      get
      {
        return _begin_time.Value;
      }
      set
      {
        _begin_time = new System.Nullable<Int64>(value);
      }
    }
  }
}
