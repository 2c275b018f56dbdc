/*
 * Defines one reward entry with two int32 fields, equip_id (1) and equip_num (2), both marked not
 * required in the descriptor. GetPBMsgInfo builds that descriptor once and caches it.
 * M2C_FIGHT_PASSPORT_GET_INFO uses it for the items of its all_rewards list.
 */
using System;
using PBBase;

namespace PackFightPassport
{
  /// <summary>
  /// Rewards定义
  /// </summary>
  public class Rewards : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    public Rewards ()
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
        gs_PBMsgInfo.tpCreateMsg = typeof(Rewards);
        CPBFieldInfo tmpFldInfo;
        // 神器ID
        tmpFldInfo = new CPBFieldInfo(1, "equip_id", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 神器数量
        tmpFldInfo = new CPBFieldInfo(2, "equip_num", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        gs_PBMsgInfo.strMsgName = "Rewards";
        gs_PBMsgInfo.strPkgName = "PackFightPassport";
        
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    private Nullable<int> _equip_id;
    public  int equip_id
    {
      get
      {
        // Reading equip_id before it is set throws InvalidOperationException, since the nullable's
        // Value is read directly even though the field is not required.
        return _equip_id.Value;
      }
      set
      {
        _equip_id = value;
      }
    }
    private Nullable<int> _equip_num;
    public  int equip_num
    {
      get
      {
        // As with equip_id, an unset equip_num throws when read instead of returning 0.
        return _equip_num.Value;
      }
      set
      {
        _equip_num = value;
      }
    }
  }
}
