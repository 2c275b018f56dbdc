/*
 * Describes a PackGuess message that carries an activity's start and end time, the level at which
 * it opens, and two flags for what guessing and hints cost, and builds its field schema on first
 * request. GetPBMsgInfo fills one static CPBMessageInfo with the package name, the message name,
 * the type to instantiate and five field descriptors numbered 1 to 5, then closes it with
 * AddFldInfoFinished. Every later call returns that same cached object. Each property keeps a
 * nullable backing field that stays null until it is assigned.
 */
using System;
using PBBase;

namespace PackGuess
{
  public class B2C_GUESS_ACT : IPBData
  {
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // The first call pays for building the descriptors; later calls skip straight to the return.
      if (gs_PBMsgInfo == null)
      {
        CPBFieldInfo fldInfo;
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackGuess";
        gs_PBMsgInfo.strMsgName = "B2C_GUESS_ACT";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GUESS_ACT);

        // Field numbers 1 to 5 and the name strings match the properties below. Each scalar
        // descriptor pairs the CLR type with the matching PBMSG_DATATYPE tag, here Int32 with
        // PBDT_INT32, and passes false, false and no nested schema.
        fldInfo = new CPBFieldInfo(1, "act_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(2, "act_end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(3, "open_level", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);


        // The two flags are declared as bool with PBDT_BOOL, unlike the three Int32 fields before
        // them.
        fldInfo = new CPBFieldInfo(4, "guess_use_gold", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(5, "tishi_use_gold", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        // Called once, after the last AddFldInfo, so the descriptor is complete before it is
        // returned.
        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>


    /// <summary>
    /// 活动开始时间
    /// </summary>
    private System.Nullable<int> _act_begin_time;
    /// <summary>
    /// 活动开始时间
    /// </summary>
    public int act_begin_time
    {
      get
      {
        // Reading .Value on a field that was never assigned throws InvalidOperationException
        // rather than returning 0.
        return _act_begin_time.Value;
      }
      set
      {
        _act_begin_time = value;
      }
    }


    /// <summary>
    /// 活动结束时间
    /// </summary>
    private System.Nullable<int> _act_end_time;
    /// <summary>
    /// 活动结束时间
    /// </summary>
    public int act_end_time
    {
      get
      {
        return _act_end_time.Value;
      }
      set
      {
        _act_end_time = value;
      }
    }


    /// <summary>
    /// 开启等级
    /// </summary>
    private System.Nullable<int> _open_level;
    /// <summary>
    /// 开启等级
    /// </summary>
    public int open_level
    {
      get
      {
        return _open_level.Value;
      }
      set
      {
        _open_level = value;
      }
    }


    /// <summary>
    /// 猜题目消耗金币还是宝石
    /// </summary>
    private System.Nullable<bool> _guess_use_gold;
    /// <summary>
    /// 猜题目消耗金币还是宝石
    /// </summary>
    public bool guess_use_gold
    {
      get
      {
        return _guess_use_gold.Value;
      }
      set
      {
        _guess_use_gold = value;
      }
    }


    /// <summary>
    /// 提示消耗金币还是宝石
    /// </summary>
    private System.Nullable<bool> _tishi_use_gold;
    /// <summary>
    /// 提示消耗金币还是宝石
    /// </summary>
    public bool tishi_use_gold
    {
      get
      {
        return _tishi_use_gold.Value;
      }
      set
      {
        _tishi_use_gold = value;
      }
    }

  }
}
