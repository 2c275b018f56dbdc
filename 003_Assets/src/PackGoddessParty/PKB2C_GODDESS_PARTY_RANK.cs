#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGoddessParty {

  // 女神派对: 排名
  public class PKB2C_GODDESS_PARTY_RANK : pb::IPBData {

    public PKB2C_GODDESS_PARTY_RANK(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   rank = 1
    private System.Nullable<int> _rank;
    public int rank {
      get { return _rank ?? default(int); }
      set { _rank = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGoddessParty";
          gs_PBMsgInfo.strMsgName = "PKB2C_GODDESS_PARTY_RANK";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GODDESS_PARTY_RANK);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "rank", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
