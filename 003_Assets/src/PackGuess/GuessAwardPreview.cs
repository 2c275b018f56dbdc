#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGuess {

  // 竞猜奖励预览
  public class GuessAwardPreview : pb::IPBData {

    public GuessAwardPreview(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   cnt = 1  答对题数
    private System.Nullable<int> _cnt;
    public int cnt {
      get { return _cnt ?? default(int); }
      set { _cnt = value; }
    }

    //   equips = 2
    private List<GuessAward> _equips = new List<GuessAward>();
    public List<GuessAward> equips {
      get { return _equips; }
      set { _equips = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGuess";
          gs_PBMsgInfo.strMsgName = "GuessAwardPreview";
          gs_PBMsgInfo.tpCreateMsg = typeof(GuessAwardPreview);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "equips", true, true, GuessAward.GetPBMsgInfo(), typeof(List<GuessAward>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
