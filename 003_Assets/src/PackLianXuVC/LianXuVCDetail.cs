#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackLianXuVC {

  // 连续充值/消费：每档奖励
  public class LianXuVCDetail : pb::IPBData {

    public LianXuVCDetail(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   cond_num = 1  条件数
    private System.Nullable<int> _cond_num;
    public int cond_num {
      get { return _cond_num ?? default(int); }
      set { _cond_num = value; }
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
          gs_PBMsgInfo.strMsgName = "LianXuVCDetail";
          gs_PBMsgInfo.tpCreateMsg = typeof(LianXuVCDetail);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "cond_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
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
