using System;
using PBBase;
using PackTeam;

namespace PackFinalWar
{
  /// <summary>
  /// 史记
  /// </summary>
  public class FinalWarRoleRank : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    public FinalWarRoleRank ()
    {
      try
      {
        OnCreate();
      }
      catch(Exception ex)
      {
        throw ex;
      }
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(FinalWarRoleRank);
        CPBFieldInfo tmpFldInfo;
        // 排名
        tmpFldInfo = new CPBFieldInfo(1, "rank", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 角色昵称
        tmpFldInfo = new CPBFieldInfo(2, "nick", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 区服名
        tmpFldInfo = new CPBFieldInfo(3, "server_name", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 情义名
        tmpFldInfo = new CPBFieldInfo(4, "gangname", /* IsSet */ false, /* IsRequired */ true, /* it belong to another struct*/ null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 勋章ID
        tmpFldInfo = new CPBFieldInfo(5, "badge_id", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // VIP等级
        tmpFldInfo = new CPBFieldInfo(6, "viplv", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 角色外观
        tmpFldInfo = new CPBFieldInfo(7, "appear", /* IsSet */ false, /* IsRequired */ false, /* belong to another struct*/ appear_base.GetPBMsgInfo(), typeof(appear_base), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 击杀小兵数量
        tmpFldInfo = new CPBFieldInfo(8, "killcommon", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 击杀仙玉野怪数量
        tmpFldInfo = new CPBFieldInfo(9, "killgod", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 击杀皇光数量
        tmpFldInfo = new CPBFieldInfo(10, "killhuangguang", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 积分
        tmpFldInfo = new CPBFieldInfo(11, "score", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        gs_PBMsgInfo.strMsgName = "FinalWarRoleRank";
        gs_PBMsgInfo.strPkgName = "PackFinalWar";
        
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    private Nullable<int> _rank;
    public  int rank
    {
      get
      {
        return _rank.Value;
      }
      set
      {
        _rank = value;
      }
    }
    private string _nick;
    public  string nick
    {
      get
      {
        return _nick;
      }
      set
      {
        _nick = value;
      }
    }
    private string _server_name;
    public  string server_name
    {
      get
      {
        return _server_name;
      }
      set
      {
        _server_name = value;
      }
    }
    private string _gangname;
    public  string gangname
    {
      get
      {
        return _gangname;
      }
      set
      {
        _gangname = value;
      }
    }
    private Nullable<int> _badge_id;
    public  int badge_id
    {
      get
      {
        return _badge_id.Value;
      }
      set
      {
        _badge_id = value;
      }
    }
    private Nullable<int> _viplv;
    public  int viplv
    {
      get
      {
        return _viplv.Value;
      }
      set
      {
        _viplv = value;
      }
    }
    private appear_base _appear;
    public  appear_base appear
    {
      get
      {
        return _appear;
      }
      set
      {
        _appear = value;
      }
    }
    private Nullable<int> _killcommon;
    public  int killcommon
    {
      get
      {
        return _killcommon.Value;
      }
      set
      {
        _killcommon = value;
      }
    }
    private Nullable<int> _killgod;
    public  int killgod
    {
      get
      {
        return _killgod.Value;
      }
      set
      {
        _killgod = value;
      }
    }
    private Nullable<int> _killhuangguang;
    public  int killhuangguang
    {
      get
      {
        return _killhuangguang.Value;
      }
      set
      {
        _killhuangguang = value;
      }
    }
    private Nullable<int> _score;
    public  int score
    {
      get
      {
        return _score.Value;
      }
      set
      {
        _score = value;
      }
    }
  }
}
