#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackAchieveStamp {

  // 查看他人的成就印记
  public class one_achieve_view : pb::IPBData {

    public one_achieve_view(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   achieve_value = 1  成就点
    private System.Nullable<int> _achieve_value;
    public int achieve_value {
      get { return _achieve_value ?? default(int); }
      set { _achieve_value = value; }
    }

    //   achieves = 2
    private List<one_achieve> _achieves = new List<one_achieve>();
    public List<one_achieve> achieves {
      get { return _achieves; }
      set { _achieves = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
          gs_PBMsgInfo.strMsgName = "one_achieve_view";
          gs_PBMsgInfo.tpCreateMsg = typeof(one_achieve_view);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "achieve_value", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "achieves", true, true, one_achieve.GetPBMsgInfo(), typeof(List<one_achieve>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
