#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackLianXuVC {

  // 连续充值/消费：累计天数奖励
  public class LianXuVCDayAward : pb::IPBData {

    public LianXuVCDayAward(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   total_day_num = 1  累计天数
    private System.Nullable<int> _total_day_num;
    public int total_day_num {
      get { return _total_day_num ?? default(int); }
      set { _total_day_num = value; }
    }

    //   status = 2  0 未达到 1 未领取 2 已领取
    private System.Nullable<int> _status;
    public int status {
      get { return _status ?? default(int); }
      set { _status = value; }
    }

    //   equips = 3
    private List<PackActive.equip_info> _equips = new List<PackActive.equip_info>();
    public List<PackActive.equip_info> equips {
      get { return _equips; }
      set { _equips = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackLianXuVC";
          gs_PBMsgInfo.strMsgName = "LianXuVCDayAward";
          gs_PBMsgInfo.tpCreateMsg = typeof(LianXuVCDayAward);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "total_day_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "status", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "equips", true, true, PackActive.equip_info.GetPBMsgInfo(), typeof(List<PackActive.equip_info>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
