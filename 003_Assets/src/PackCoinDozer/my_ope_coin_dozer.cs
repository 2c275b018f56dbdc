#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackCoinDozer {

  // 推币机活动：自己的进度
  public class my_ope_coin_dozer : pb::IPBData {

    public my_ope_coin_dozer(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   equips = 1  台面上的道具
    private List<Equips> _equips = new List<Equips>();
    public List<Equips> equips {
      get { return _equips; }
      set { _equips = value; }
    }

    //   geted_equips = 2  已得到的道具
    private List<Equips> _geted_equips = new List<Equips>();
    public List<Equips> geted_equips {
      get { return _geted_equips; }
      set { _geted_equips = value; }
    }

    //   is_finish = 3
    private bool? _is_finish;
    public bool? is_finish {
      get { return _is_finish; }
      set { _is_finish = value; }
    }

    //   level = 4  当前层
    private System.Nullable<int> _level;
    public int level {
      get { return _level ?? default(int); }
      set { _level = value; }
    }

    //   monster_hp = 5  当前怪物剩余血量
    private System.Nullable<int> _monster_hp;
    public int monster_hp {
      get { return _monster_hp ?? default(int); }
      set { _monster_hp = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackCoinDozer";
          gs_PBMsgInfo.strMsgName = "my_ope_coin_dozer";
          gs_PBMsgInfo.tpCreateMsg = typeof(my_ope_coin_dozer);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "equips", true, true, Equips.GetPBMsgInfo(), typeof(List<Equips>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "geted_equips", true, true, Equips.GetPBMsgInfo(), typeof(List<Equips>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "is_finish", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "level", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "monster_hp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
