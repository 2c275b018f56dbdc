#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackChPetEquip {

  // 宠物宝物栏里的一件宝物
  public class PetBaowuItem : pb::IPBData {

    public PetBaowuItem(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   equip_sort_id = 1  宝物位
    private System.Nullable<int> _equip_sort_id;
    public int equip_sort_id {
      get { return _equip_sort_id ?? default(int); }
      set { _equip_sort_id = value; }
    }

    //   equip_id = 2
    private System.Nullable<int> _equip_id;
    public int equip_id {
      get { return _equip_id ?? default(int); }
      set { _equip_id = value; }
    }

    //   ch_equip_id = 3
    private System.Nullable<int> _ch_equip_id;
    public int ch_equip_id {
      get { return _ch_equip_id ?? default(int); }
      set { _ch_equip_id = value; }
    }

    //   jl_lev = 4  精炼等级
    private System.Nullable<int> _jl_lev;
    public int jl_lev {
      get { return _jl_lev ?? default(int); }
      set { _jl_lev = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackChPetEquip";
          gs_PBMsgInfo.strMsgName = "PetBaowuItem";
          gs_PBMsgInfo.tpCreateMsg = typeof(PetBaowuItem);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "equip_sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "equip_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "ch_equip_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "jl_lev", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
