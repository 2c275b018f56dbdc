#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackDragon {

  // 巨龙技能加锁
  public class C2M_CH_DRAGON_SKILL_LOCK : pb::IPBData {

    public C2M_CH_DRAGON_SKILL_LOCK(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   dragon_id = 1
    private System.Nullable<int> _dragon_id;
    public int dragon_id {
      get { return _dragon_id ?? default(int); }
      set { _dragon_id = value; }
    }

    //   skill_id = 2
    private System.Nullable<int> _skill_id;
    public int skill_id {
      get { return _skill_id ?? default(int); }
      set { _skill_id = value; }
    }

    //   is_lock = 3
    private System.Nullable<bool> _is_lock;
    public bool is_lock {
      get { return _is_lock ?? default(bool); }
      set { _is_lock = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackDragon";
          gs_PBMsgInfo.strMsgName = "C2M_CH_DRAGON_SKILL_LOCK";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_DRAGON_SKILL_LOCK);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "dragon_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "skill_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "is_lock", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
