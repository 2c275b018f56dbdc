/*
 * Defines a message with a list of WeddingReward entries, a string and a UInt32. GetPBMsgInfo
 * builds the descriptor once and calls WeddingReward.GetPBMsgInfo, so field 1 carries the nested
 * entries' own descriptor.
 */
namespace PackWedding
{
  using System;
  using System.Collections.Generic;
  using PBBase;

  public class M2C_WEDDING_ROB_FLOWER_BALL : IPBData
  {
    public M2C_WEDDING_ROB_FLOWER_BALL()
    {
      // A fresh instance therefore reads items as an empty list, not null, unless the setter later
      // assigns null.
      _items = new System.Collections.Generic.List<WeddingReward>();
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "82325_M2C_WEDDING_ROB_FLOWER_BALL";
        gs_PBMsgInfo.strPkgName = "PackWedding";
        // Field 1 is the only field here with both leading flags true and a nested descriptor,
        // typed as List<WeddingReward> with data type PBDT_MESSAGE.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, "items", true, true, WeddingReward.GetPBMsgInfo(), typeof(System.Collections.Generic.List<WeddingReward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)3, "cid", false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));

        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WEDDING_ROB_FLOWER_BALL);

        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }

    static CPBMessageInfo gs_PBMsgInfo;

    private System.Collections.Generic.List<WeddingReward> _items;
    
    public System.Collections.Generic.List<WeddingReward> items
    {
      get
      {
        return _items;
      }
      set
      {
        _items = value;
      }
    }
    /// <summary>
    /// nick is a plain string reference, so an unset read returns null instead of throwing, while
    /// the cid getter throws when cid is unset.
    /// </summary>
    private string _nick;
    
    public string  nick
    {
      get
      {
        return _nick;
      }
      set
      {
        _nick = value;
      }
    }
    private System.Nullable<UInt32> _cid;
    
    public UInt32 cid
    {
      get
      {
        return _cid.Value;
      }
      set
      {
        _cid = new System.Nullable<UInt32>(value);
      }
    }
  }

}
