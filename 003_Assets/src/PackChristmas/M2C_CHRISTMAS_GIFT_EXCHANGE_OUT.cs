/*
 * Carries one gift exchange result: an equip id and a count, plus two strings, nick and content.
 * On the first call GetPBMsgInfo registers the four fields under tags 1 to 4. Every later call
 * returns the cached descriptor.
 */
using System;
using PBBase;


namespace PackChristmas
{
  public  class M2C_CHRISTMAS_GIFT_EXCHANGE_OUT : IPBData
  {
    // message begin //
    new
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackChristmas";
        gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_GIFT_EXCHANGE_OUT";
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_GIFT_EXCHANGE_OUT);
        CPBFieldInfo info;

        info = new CPBFieldInfo(1, "equip_id", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        info = new CPBFieldInfo(2, "equip_num", false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false);
        gs_PBMsgInfo.AddFldInfo(info);

        info = new CPBFieldInfo(3, "nick", false, false, null, typeof (string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false);
        gs_PBMsgInfo.AddFldInfo(info);

        // content is the only field in this message registered with the fourth constructor
        // argument set to true; the other three pass false.
        info = new CPBFieldInfo(4, "content", false, true, null, typeof (string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false);
        gs_PBMsgInfo.AddFldInfo(info);


        gs_PBMsgInfo.AddFldInfoFinished();
      }
      CPBMessageInfo rtn = gs_PBMsgInfo;
      return rtn;
    }

    // message end //
    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<int> _equip_id;
    public  int equip_id
    {
      // Reading equip_id or equip_num before it has been assigned throws
      // InvalidOperationException, because the getter reads Nullable.Value. The string properties
      // return null when unset.
      get { return _equip_id.Value; }
      set { _equip_id = value; }
    }
    private System.Nullable<int> _equip_num;
    public  int equip_num
    {
      get { return _equip_num.Value; }
      set { _equip_num = value; }
    }
    private string _nick;
    public  string nick
    {
      get { return _nick; }
      set { _nick = value; }
    }
    private string _content;
    public  string content
    {
      get { return _content; }
      set { _content = value; }
    }
  }
}
