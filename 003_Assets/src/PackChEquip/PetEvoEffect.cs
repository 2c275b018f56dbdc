#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackChEquip {

  // 宠物进化效果
  public class PetEvoEffect : pb::IPBData {

    public PetEvoEffect(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   star = 1
    private System.Nullable<int> _star;
    public int star {
      get { return _star ?? default(int); }
      set { _star = value; }
    }

    //   spec_effects = 2
    private List<int> _spec_effects = new List<int>();
    public List<int> spec_effects {
      get { return _spec_effects; }
      set { _spec_effects = value; }
    }

    //   top_fc = 3
    private System.Nullable<int> _top_fc;
    public int top_fc {
      get { return _top_fc ?? default(int); }
      set { _top_fc = value; }
    }

    //   score = 4
    private System.Nullable<int> _score;
    public int score {
      get { return _score ?? default(int); }
      set { _score = value; }
    }

    //   is_tupo = 5
    private System.Nullable<int> _is_tupo;
    public int is_tupo {
      get { return _is_tupo ?? default(int); }
      set { _is_tupo = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackChEquip";
          gs_PBMsgInfo.strMsgName = "PetEvoEffect";
          gs_PBMsgInfo.tpCreateMsg = typeof(PetEvoEffect);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "star", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "spec_effects", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "top_fc", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "score", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "is_tupo", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
