#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿的主人
  public class mineral_owner : pb::IPBData {

    public mineral_owner(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1  矿主 mcid
    private System.Nullable<int> _id;
    public int id {
      get { return _id ?? default(int); }
      set { _id = value; }
    }

    //   gcid = 2
    private System.Nullable<long> _gcid;
    public long gcid {
      get { return _gcid ?? default(long); }
      set { _gcid = value; }
    }

    //   nick = 3
    private string _nick;
    public string nick {
      get { return _nick; }
      set { _nick = value; }
    }

    //   gang_uk = 4  所属帮派
    private string _gang_uk;
    public string gang_uk {
      get { return _gang_uk; }
      set { _gang_uk = value; }
    }

    //   end_time = 5  占领结束时间
    private System.Nullable<uint> _end_time;
    public uint end_time {
      get { return _end_time ?? default(uint); }
      set { _end_time = value; }
    }

    //   last_xs_suc = 6  最近一次悬赏成功的时间
    private System.Nullable<int> _last_xs_suc;
    public int last_xs_suc {
      get { return _last_xs_suc ?? default(int); }
      set { _last_xs_suc = value; }
    }

    //   helper = 7  正在帮他守矿的人，没有时 gcid 为 0
    private mineral_owner _helper;
    public mineral_owner helper {
      get { return _helper; }
      set { _helper = value; }
    }

    //   fight_capacity = 8  战力
    private System.Nullable<int> _fight_capacity;
    public int fight_capacity {
      get { return _fight_capacity ?? default(int); }
      set { _fight_capacity = value; }
    }

    //   gang_title = 9  帮派名
    private string _gang_title;
    public string gang_title {
      get { return _gang_title; }
      set { _gang_title = value; }
    }

    //   gang_badge = 10  帮派徽章
    private System.Nullable<int> _gang_badge;
    public int gang_badge {
      get { return _gang_badge ?? default(int); }
      set { _gang_badge = value; }
    }

    //   is_under_fire = 11  正在被攻打
    private System.Nullable<bool> _is_under_fire;
    public System.Nullable<bool> is_under_fire {
      get { return _is_under_fire; }
      set { _is_under_fire = value; }
    }

    //   protect_expire = 12  保护到期时间
    private System.Nullable<uint> _protect_expire;
    public uint protect_expire {
      get { return _protect_expire ?? default(uint); }
      set { _protect_expire = value; }
    }

    //   value = 13  矿的价值
    private System.Nullable<int> _value;
    public int value {
      get { return _value ?? default(int); }
      set { _value = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "mineral_owner";
          gs_PBMsgInfo.tpCreateMsg = typeof(mineral_owner);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "gcid", false, true, null, typeof(long), (int)pb::PBMSG_DATATYPE.PBDT_INT64, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "gang_uk", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "end_time", false, true, null, typeof(uint), (int)pb::PBMSG_DATATYPE.PBDT_UINT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "last_xs_suc", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "helper", false, true, mineral_owner.GetPBMsgInfo(), typeof(mineral_owner), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(8, "fight_capacity", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(9, "gang_title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(10, "gang_badge", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(11, "is_under_fire", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(12, "protect_expire", false, true, null, typeof(uint), (int)pb::PBMSG_DATATYPE.PBDT_UINT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(13, "value", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
