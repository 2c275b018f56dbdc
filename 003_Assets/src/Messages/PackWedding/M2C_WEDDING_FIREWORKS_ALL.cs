/*
 * Defines a message with four fields and its descriptor, which is built on first use. GetPBMsgInfo
 * registers fields 1 to 4 in number order, each with its name, CLR type and wire data type. It
 * then sets the type to instantiate, finalizes the descriptor and caches it in gs_PBMsgInfo for
 * every later call. Each value is kept in a Nullable, so an unset field is not the same as zero.
 */
namespace PackWedding
{
  using System;
  using PBBase;

  public class M2C_WEDDING_FIREWORKS_ALL : IPBData
  {
    public M2C_WEDDING_FIREWORKS_ALL()
    {}
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "82314_M2C_WEDDING_FIREWORKS_ALL";
        gs_PBMsgInfo.strPkgName = "PackWedding";
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, "aoi_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, "x", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)3, "y", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)4, "itemid", false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));

        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WEDDING_FIREWORKS_ALL);

        // Runs last, after every field and tpCreateMsg have been set on the descriptor.
        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }

    static CPBMessageInfo gs_PBMsgInfo;

    /// <summary>
    /// Reading aoi_id, x, y or itemid before it is set throws InvalidOperationException, because
    /// each getter reads Nullable.Value directly.
    /// </summary>
    private System.Nullable<Int32> _aoi_id;
    
    public Int32 aoi_id
    {
      get
      {
        return _aoi_id.Value;
      }
      set
      {
        _aoi_id = new System.Nullable<Int32>(value);
      }
    }
    private System.Nullable<float> _x;
    
    public float  x
    {
      get
      {
        return _x.Value;
      }
      set
      {
        _x = new System.Nullable<float>(value);
      }
    }
    private System.Nullable<float> _y;
    
    public float  y
    {
      get
      {
        return _y.Value;
      }
      set
      {
        _y = new System.Nullable<float>(value);
      }
    }
    private System.Nullable<UInt32> _itemid;
    
    public UInt32 itemid
    {
      get
      {
        return _itemid.Value;
      }
      set
      {
        _itemid = new System.Nullable<UInt32>(value);
      }
    }
  }

}
