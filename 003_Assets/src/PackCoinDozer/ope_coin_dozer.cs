#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackCoinDozer {

  // 推币机活动的配置
  public class ope_coin_dozer : pb::IPBData {

    public ope_coin_dozer(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   start_time = 1
    private System.Nullable<int> _start_time;
    public int start_time {
      get { return _start_time ?? default(int); }
      set { _start_time = value; }
    }

    //   end_time = 2
    private System.Nullable<int> _end_time;
    public int end_time {
      get { return _end_time ?? default(int); }
      set { _end_time = value; }
    }

    //   coin_equip_id = 3  推币用的道具
    private System.Nullable<int> _coin_equip_id;
    public int coin_equip_id {
      get { return _coin_equip_id ?? default(int); }
      set { _coin_equip_id = value; }
    }

    //   monsters = 4  各层的怪物
    private List<ope_coni_dozer_level> _monsters = new List<ope_coni_dozer_level>();
    public List<ope_coni_dozer_level> monsters {
      get { return _monsters; }
      set { _monsters = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackCoinDozer";
          gs_PBMsgInfo.strMsgName = "ope_coin_dozer";
          gs_PBMsgInfo.tpCreateMsg = typeof(ope_coin_dozer);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "start_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "end_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "coin_equip_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "monsters", true, true, ope_coni_dozer_level.GetPBMsgInfo(), typeof(List<ope_coni_dozer_level>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
