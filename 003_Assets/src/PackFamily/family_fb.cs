#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族副本
  public class family_fb : pb::IPBData {

    public family_fb(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   fb_id = 1  副本id
    private System.Nullable<int> _fb_id;
    public int fb_id {
      get { return _fb_id ?? default(int); }
      set { _fb_id = value; }
    }

    //   scene_id = 2
    private System.Nullable<int> _scene_id;
    public int scene_id {
      get { return _scene_id ?? default(int); }
      set { _scene_id = value; }
    }

    //   status = 3  副本状态
    private System.Nullable<int> _status;
    public int status {
      get { return _status ?? default(int); }
      set { _status = value; }
    }

    //   fb_exp = 4  当前经验
    private System.Nullable<int> _fb_exp;
    public int fb_exp {
      get { return _fb_exp ?? default(int); }
      set { _fb_exp = value; }
    }

    //   fb_need = 5  开启所需经验
    private System.Nullable<int> _fb_need;
    public int fb_need {
      get { return _fb_need ?? default(int); }
      set { _fb_need = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "family_fb";
          gs_PBMsgInfo.tpCreateMsg = typeof(family_fb);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "fb_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "scene_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "status", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "fb_exp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "fb_need", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
