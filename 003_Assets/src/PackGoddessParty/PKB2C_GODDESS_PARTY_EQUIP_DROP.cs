#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGoddessParty {

  // 女神派对: 掉落
  public class PKB2C_GODDESS_PARTY_EQUIP_DROP : pb::IPBData {

    public PKB2C_GODDESS_PARTY_EQUIP_DROP(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   sort_id = 1  玩法
    private System.Nullable<int> _sort_id;
    public int sort_id {
      get { return _sort_id ?? default(int); }
      set { _sort_id = value; }
    }

    //   drop_equip_type = 2  1 书
    private System.Nullable<int> _drop_equip_type;
    public int drop_equip_type {
      get { return _drop_equip_type ?? default(int); }
      set { _drop_equip_type = value; }
    }

    //   gen_time = 3  掉落生成时间
    private System.Nullable<int> _gen_time;
    public int gen_time {
      get { return _gen_time ?? default(int); }
      set { _gen_time = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGoddessParty";
          gs_PBMsgInfo.strMsgName = "PKB2C_GODDESS_PARTY_EQUIP_DROP";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GODDESS_PARTY_EQUIP_DROP);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "drop_equip_type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "gen_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
