#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族副本玩法2的一方
  public class game2_side : pb::IPBData {

    public game2_side(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   sort_id = 1  1 我方 2 对方
    private System.Nullable<int> _sort_id;
    public int sort_id {
      get { return _sort_id ?? default(int); }
      set { _sort_id = value; }
    }

    //   is_open = 2  门已开
    private System.Nullable<bool> _is_open;
    public bool is_open {
      get { return _is_open ?? default(bool); }
      set { _is_open = value; }
    }

    //   is_dead = 3
    private System.Nullable<bool> _is_dead;
    public bool is_dead {
      get { return _is_dead ?? default(bool); }
      set { _is_dead = value; }
    }

    //   king_hp = 4  王的血量比例
    private System.Nullable<float> _king_hp;
    public float king_hp {
      get { return _king_hp ?? default(float); }
      set { _king_hp = value; }
    }

    //   relive_time = 5  复活时间(秒)
    private System.Nullable<int> _relive_time;
    public System.Nullable<int> relive_time {
      get { return _relive_time; }
      set { _relive_time = value; }
    }

    //   x = 6
    private System.Nullable<int> _x;
    public int x {
      get { return _x ?? default(int); }
      set { _x = value; }
    }

    //   y = 7
    private System.Nullable<int> _y;
    public int y {
      get { return _y ?? default(int); }
      set { _y = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "game2_side";
          gs_PBMsgInfo.tpCreateMsg = typeof(game2_side);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "sort_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "is_open", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "is_dead", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "king_hp", false, true, null, typeof(float), (int)pb::PBMSG_DATATYPE.PBDT_FLOAT, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "relive_time", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "x", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "y", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
