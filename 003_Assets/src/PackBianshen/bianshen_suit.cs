#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBianshen {

  // 变身套装状态
  public class bianshen_suit : pb::IPBData {

    public bianshen_suit(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   suit_id = 1
    private System.Nullable<int> _suit_id;
    public int suit_id {
      get { return _suit_id ?? default(int); }
      set { _suit_id = value; }
    }

    //   equip_levels = 2  各部位等级
    private List<int> _equip_levels = new List<int>();
    public List<int> equip_levels {
      get { return _equip_levels; }
      set { _equip_levels = value; }
    }

    //   skill_levels = 3  各技能等级
    private List<int> _skill_levels = new List<int>();
    public List<int> skill_levels {
      get { return _skill_levels; }
      set { _skill_levels = value; }
    }

    //   chooses = 4  技能选择
    private List<int> _chooses = new List<int>();
    public List<int> chooses {
      get { return _chooses; }
      set { _chooses = value; }
    }

    //   order_by = 5
    private List<int> _order_by = new List<int>();
    public List<int> order_by {
      get { return _order_by; }
      set { _order_by = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBianshen";
          gs_PBMsgInfo.strMsgName = "bianshen_suit";
          gs_PBMsgInfo.tpCreateMsg = typeof(bianshen_suit);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "suit_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "equip_levels", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "skill_levels", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "chooses", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "order_by", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
