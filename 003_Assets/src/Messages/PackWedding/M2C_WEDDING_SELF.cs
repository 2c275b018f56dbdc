/*
 * Defines a message with one UInt32 field and three Int32 fields, numbered 1 to 4. On the first
 * call, GetPBMsgInfo fills a static descriptor: it adds the fields in number order, sets the type
 * to instantiate and finalizes it. Later calls return the same cached instance.
 */
namespace PackWedding
{
  using System;
  using PBBase;

  public class M2C_WEDDING_SELF : IPBData
  {
    public M2C_WEDDING_SELF()
    {}
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "82340_M2C_WEDDING_SELF";
        gs_PBMsgInfo.strPkgName = "PackWedding";
        // issend_gift is registered as UInt32 and the other three fields as Int32, and each CLR
        // type given here matches its property's type below.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, "issend_gift", false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, "toast_times", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)3, "firework_times", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)4, "cat_getbox_times", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));

        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WEDDING_SELF);

        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }

    static CPBMessageInfo gs_PBMsgInfo;

    /// <summary>
    /// Every backing field here is a Nullable left null by the empty constructor, so each getter
    /// throws InvalidOperationException until its setter has run once.
    /// </summary>
    private System.Nullable<UInt32> _issend_gift;
    
    public UInt32 issend_gift
    {
      get
      {
        return _issend_gift.Value;
      }
      set
      {
        _issend_gift = new System.Nullable<UInt32>(value);
      }
    }
    private System.Nullable<Int32> _toast_times;
    
    public Int32 toast_times
    {
      get
      {
        return _toast_times.Value;
      }
      set
      {
        _toast_times = new System.Nullable<Int32>(value);
      }
    }
    private System.Nullable<Int32> _firework_times;
    
    public Int32 firework_times
    {
      get
      {
        return _firework_times.Value;
      }
      set
      {
        _firework_times = new System.Nullable<Int32>(value);
      }
    }
    /// <summary>
    /// Follows the same pattern as the three properties above: the setter wraps the value and the
    /// getter unwraps it.
    /// </summary>
    private System.Nullable<Int32> _cat_getbox_times;
    
    public Int32 cat_getbox_times
    {
      get
      {
        return _cat_getbox_times.Value;
      }
      set
      {
        _cat_getbox_times = new System.Nullable<Int32>(value);
      }
    }
  }
}
