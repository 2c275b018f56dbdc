#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackCoinDozer {

  // 推币机活动：一层的怪物
  public class ope_coni_dozer_level : pb::IPBData {

    public ope_coni_dozer_level(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   monster_id = 1
    private System.Nullable<int> _monster_id;
    public int monster_id {
      get { return _monster_id ?? default(int); }
      set { _monster_id = value; }
    }

    //   monster_hp = 2
    private System.Nullable<int> _monster_hp;
    public int monster_hp {
      get { return _monster_hp ?? default(int); }
      set { _monster_hp = value; }
    }

    //   rewards = 3  道具id -> 数量
    private System.Collections.Hashtable _rewards = new System.Collections.Hashtable();
    public System.Collections.Hashtable rewards {
      get { return _rewards; }
      set { _rewards = value; }
    }

    //   level = 4  层数 (卡片面板显示)
    private System.Nullable<int> _level;
    public int level {
      get { return _level ?? default(int); }
      set { _level = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackCoinDozer";
          gs_PBMsgInfo.strMsgName = "ope_coni_dozer_level";
          gs_PBMsgInfo.tpCreateMsg = typeof(ope_coni_dozer_level);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "monster_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "monster_hp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "rewards", false, true, null, typeof(System.Collections.Hashtable), (int)pb::PBMSG_DATATYPE.PBDT_INT32, true, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "level", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
