/*
 * Describes a PackGuess message that carries only the total number of boxes opened. Its schema is
 * built once, on the first GetPBMsgInfo call, and cached in the static field.
 */
using System;
using PBBase;

namespace PackGuess
{
  public class B2C_GUESS_OPEN_BOX : IPBData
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
        gs_PBMsgInfo.strMsgName = "B2C_GUESS_OPEN_BOX";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GUESS_OPEN_BOX);

        // Field 1 uses the same name and Int32 type as open_box_all_num in B2C_GUESS_MAIN.
        fldInfo = new CPBFieldInfo(1, "open_box_all_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);

        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>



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
        // Throws InvalidOperationException when the count was never assigned.
        return _open_box_all_num.Value;
      }
      set
      {
        _open_box_all_num = value;
      }
    }

  }
}
