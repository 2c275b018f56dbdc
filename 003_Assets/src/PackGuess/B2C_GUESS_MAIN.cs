/*
 * Describes a PackGuess message that holds the state of the guessing activity: total and personal
 * answer counts, the progress box stage, the current question id, whether guessing is allowed,
 * total boxes opened and a list of per-stage rewards. GetPBMsgInfo builds a static schema once
 * with seven field descriptors, six scalars and one repeated nested message, and returns the
 * cached object afterwards. The scalar properties wrap nullable backing fields, while the reward
 * list is an ordinary reference.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGuess
{
  public class B2C_GUESS_MAIN : IPBData
  {
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        CPBFieldInfo fldInfo;
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackGuess";
        gs_PBMsgInfo.strMsgName = "B2C_GUESS_MAIN";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GUESS_MAIN);

        // Field numbers 1 to 7 follow the property order below. The Int32 fields carry the
        // PBDT_INT32 tag, and can_guess at number 5 carries PBDT_BOOL.
        fldInfo = new CPBFieldInfo(1, "decode_total_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(2, "progress_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(3, "question_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(4, "decode_my_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(5, "can_guess", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        fldInfo = new CPBFieldInfo(6, "open_box_all_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        // Unlike the scalars, this descriptor passes true, true, the schema of GuessAward, and
        // List<GuessAward> with PBDT_MESSAGE. GuessAward.GetPBMsgInfo therefore runs here and
        // builds GuessAward's own schema first if it is not built yet.
        fldInfo = new CPBFieldInfo(7, "progress_award", true, true, GuessAward.GetPBMsgInfo(), typeof(List<GuessAward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);


        // Closes the descriptor only after all seven fields are added.
        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>



    /// <summary>
    /// 答题总数
    /// </summary>
    private System.Nullable<int> _decode_total_num;
    /// <summary>
    /// 答题总数
    /// </summary>
    public int decode_total_num
    {
      get
      {
        // Throws InvalidOperationException if the count was never set, and the same holds for
        // every scalar getter in this class.
        return _decode_total_num.Value;
      }
      set
      {
        _decode_total_num = value;
      }
    }


    /// <summary>
    /// 进度宝箱(0-5)
    /// </summary>
    private System.Nullable<int> _progress_num;
    /// <summary>
    /// 进度宝箱(0-5)
    /// </summary>
    public int progress_num
    {
      get
      {
        // The documented range 0 to 5 is not checked here, so any int is stored as is.
        return _progress_num.Value;
      }
      set
      {
        _progress_num = value;
      }
    }


    /// <summary>
    /// 题Id
    /// </summary>
    private System.Nullable<int> _question_id;
    /// <summary>
    /// 题Id
    /// </summary>
    public int question_id
    {
      get
      {
        return _question_id.Value;
      }
      set
      {
        _question_id = value;
      }
    }


    /// <summary>
    /// 我已答题数
    /// </summary>
    private System.Nullable<int> _decode_my_num;
    /// <summary>
    /// 我已答题数
    /// </summary>
    public int decode_my_num
    {
      get
      {
        return _decode_my_num.Value;
      }
      set
      {
        _decode_my_num = value;
      }
    }


    /// <summary>
    /// 是否可以猜题
    /// </summary>
    private System.Nullable<bool> _can_guess;
    /// <summary>
    /// 是否可以猜题
    /// </summary>
    public bool can_guess
    {
      get
      {
        return _can_guess.Value;
      }
      set
      {
        _can_guess = value;
      }
    }


    /// <summary>
    /// 开宝箱总数
    /// </summary>
    private System.Nullable<int> _open_box_all_num;
    /// <summary>
    /// 开宝箱总数
    /// </summary>
    public int open_box_all_num
    {
      get
      {
        return _open_box_all_num.Value;
      }
      set
      {
        _open_box_all_num = value;
      }
    }


    /// <summary>
    /// 每日进度宝箱(0-5)奖励
    /// </summary>
    private List<GuessAward> _progress_award;
    /// <summary>
    /// 每日进度宝箱(0-5)奖励
    /// </summary>
    public List<GuessAward> progress_award
    {
      get
      {
        // Returns null until a list is assigned, instead of throwing like the scalar getters, so
        // callers must handle a missing list.
        return _progress_award;
      }
      set
      {
        _progress_award = value;
      }
    }

  }
}
