#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 搜索家族
  public class C2B_FAMILY_FAMILY_SEARCH : pb::IPBData {

    public C2B_FAMILY_FAMILY_SEARCH(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   name = 1  家族名
    private string _name;
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    //   page_num = 2  第几页
    private System.Nullable<int> _page_num;
    public int page_num {
      get { return _page_num ?? default(int); }
      set { _page_num = value; }
    }

    //   one_page_num = 3  每页个数
    private System.Nullable<int> _one_page_num;
    public int one_page_num {
      get { return _one_page_num ?? default(int); }
      set { _one_page_num = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2B_FAMILY_FAMILY_SEARCH";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_FAMILY_SEARCH);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "name", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "page_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "one_page_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
