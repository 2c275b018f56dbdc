#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGoddessParty {

  // 女神派对: 参加活动(领取掉落)的结果
  public class PKB2C_GODDESS_PARTY_ACT_JOIN : pb::IPBData {

    public PKB2C_GODDESS_PARTY_ACT_JOIN(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   sort_id = 1  玩法
    private System.Nullable<int> _sort_id;
    public int sort_id {
      get { return _sort_id ?? default(int); }
      set { _sort_id = value; }
    }

    //   drop_equip_type = 2  掉落类型 0 物品
    private System.Nullable<int> _drop_equip_type;
    public System.Nullable<int> drop_equip_type {
      get { return _drop_equip_type; }
      set { _drop_equip_type = value; }
    }

    //   gen_time = 3  掉落生成时间
    private System.Nullable<int> _gen_time;
    public System.Nullable<int> gen_time {
      get { return _gen_time; }
      set { _gen_time = value; }
    }

    //   equip_id = 4
    private System.Nullable<int> _equip_id;
    public System.Nullable<int> equip_id {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    //   equip_num = 5
    private System.Nullable<int> _equip_num;
    public System.Nullable<int> equip_num {
      get { return _equip_num; }
      set { _equip_num = value; }
    }

    //   hongbao_data = 6  红包
    private List<HongBaoData> _hongbao_data = new List<HongBaoData>();
    public List<HongBaoData> hongbao_data {
      get { return _hongbao_data; }
      set { _hongbao_data = value; }
    }

    //   hongbao_left = 7  剩余红包
    private System.Nullable<int> _hongbao_left;
    public System.Nullable<int> hongbao_left {
      get { return _hongbao_left; }
      set { _hongbao_left = value; }
    }

    //   hongbao_cnt = 8  已抢红包
    private System.Nullable<int> _hongbao_cnt;
    public System.Nullable<int> hongbao_cnt {
      get { return _hongbao_cnt; }
      set { _hongbao_cnt = value; }
    }

    //   hongbao_use_seconds = 9
    private System.Nullable<int> _hongbao_use_seconds;
    public System.Nullable<int> hongbao_use_seconds {
      get { return _hongbao_use_seconds; }
      set { _hongbao_use_seconds = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGoddessParty";
          gs_PBMsgInfo.strMsgName = "PKB2C_GODDESS_PARTY_ACT_JOIN";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GODDESS_PARTY_ACT_JOIN);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "drop_equip_type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "gen_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "equip_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "equip_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "hongbao_data", true, true, HongBaoData.GetPBMsgInfo(), typeof(List<HongBaoData>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "hongbao_left", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(8, "hongbao_cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(9, "hongbao_use_seconds", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
