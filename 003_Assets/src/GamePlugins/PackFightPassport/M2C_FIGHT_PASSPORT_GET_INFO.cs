/*
 * Defines the reply holding passport state. GetPBMsgInfo registers four numbered fields: 1
 * is_valid as uint8, 2 valid_expire and 3 first_date as int32, and 4 all_rewards as repeated
 * Rewards messages. The class exposes a property for each field, backed by a private field. Unset
 * values surface differently: is_valid returns a plain byte, while valid_expire and first_date
 * return the nullable as is.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackFightPassport
{
  /// <summary>
  /// 获取通行证信息返回
  /// </summary>
  public class M2C_FIGHT_PASSPORT_GET_INFO : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    public M2C_FIGHT_PASSPORT_GET_INFO ()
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
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FIGHT_PASSPORT_GET_INFO);
        CPBFieldInfo tmpFldInfo;
        // 0未激活 1激活,
        tmpFldInfo = new CPBFieldInfo(1, "is_valid", /* IsSet */ false, /* IsRequired */ false, /* it belong to another struct*/ null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 当前通行证失效时间戳
        tmpFldInfo = new CPBFieldInfo(2, "valid_expire", /* IsSet */ false, /* IsRequired */ true, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 第一个奖励的时间戳
        tmpFldInfo = new CPBFieldInfo(3, "first_date", /* IsSet */ false, /* IsRequired */ true, /* it belong to another struct*/ null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /* IsBin */ false, /* IsCrypt */ false);

		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // 未领取的所有奖励
        tmpFldInfo = new CPBFieldInfo(4, "all_rewards", /* IsSet */ true, /* IsRequired */ true, /* belong to another struct*/ Rewards.GetPBMsgInfo(), typeof(List<Rewards>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, /* IsBin */ false, /* IsCrypt */ false);

		// Field 4 is marked as a set and typed List<Rewards>, and it takes Rewards.GetPBMsgInfo()
		// as its nested descriptor. Building this descriptor therefore also builds the Rewards
		// one.
		gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
        // The names are set after all four AddFldInfo calls and before AddFldInfoFinished, which
        // runs last.
        gs_PBMsgInfo.strMsgName = "M2C_FIGHT_PASSPORT_GET_INFO";
        gs_PBMsgInfo.strPkgName = "PackFightPassport";
        
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    private Nullable<byte> _is_valid;
    public  byte is_valid
    {
      get
      {
        // Reading is_valid before it is set throws InvalidOperationException, because
        // _is_valid.Value is read with no HasValue check.
        return _is_valid.Value;
      }
      set
      {
        _is_valid = value;
      }
    }
    private Nullable<int> _valid_expire;
    /// <summary>
    /// 当前通行证失效时间戳
    /// </summary>
    public  Nullable<int> valid_expire
    {
      get
      {
        // Returns null when the field was never assigned, so callers should check HasValue before
        // reading the number.
        return _valid_expire;
      }
      set
      {
        _valid_expire = value;
      }
    }
    private Nullable<int> _first_date;
    /// <summary>
    /// 第一个奖励的时间戳
    /// </summary>
    public  Nullable<int> first_date
    {
      get
      {
        return _first_date;
      }
      set
      {
        _first_date = value;
      }
    }
    private List<Rewards> _all_rewards;
    /// <summary>
    /// 未领取的所有奖励
    /// </summary>
    public  List<Rewards> all_rewards
    {
      get
      {
        // Returns the stored list reference, so changing the returned list changes this message's
        // contents.
        return _all_rewards;
      }
      set
      {
        _all_rewards = value;
      }
    }
  }
}
