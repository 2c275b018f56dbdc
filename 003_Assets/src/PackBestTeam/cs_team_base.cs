#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBestTeam {

  // 初赛队伍的基本信息（客户端未读取其字段，收到的字段按长度跳过）
  public class cs_team_base : pb::IPBData {

    public cs_team_base(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBestTeam";
          gs_PBMsgInfo.strMsgName = "cs_team_base";
          gs_PBMsgInfo.tpCreateMsg = typeof(cs_team_base);
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(2, "rank", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(3, "title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(4, "cpt_nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(5, "score", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(6, "total_fc", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }

    public int id { get { return _id ?? default(int); } set { _id = value; } }
    private System.Nullable<int> _id;

    public int rank { get { return _rank ?? default(int); } set { _rank = value; } }
    private System.Nullable<int> _rank;

    public string title { get { return _title; } set { _title = value; } }
    private string _title;

    public string cpt_nick { get { return _cpt_nick; } set { _cpt_nick = value; } }
    private string _cpt_nick;

    public int score { get { return _score ?? default(int); } set { _score = value; } }
    private System.Nullable<int> _score;

    public int total_fc { get { return _total_fc ?? default(int); } set { _total_fc = value; } }
    private System.Nullable<int> _total_fc;
  }
}
