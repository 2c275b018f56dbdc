/*
 * Describes a message in the PackLuckGoddessEx package that is paired by name with
 * C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET, with bout_id as field 1 and exp as field 2, both int. The
 * static descriptor is created on the first GetPBMsgInfo call and reused after that. The
 * properties convert between nullable storage and plain int.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLuckGoddessEx
{
  public class B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Both start null, so reading either property before a value is set or filled throws
    /// InvalidOperationException from Nullable.Value.
    /// </summary>
    private int? _bout_id;
    private int? _exp;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // The package string here is PackLuckGoddessEx rather than PackLuckGoddess, and it goes into
      // the descriptor together with strMsgName.
      if (B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo == null)
      {
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo = new CPBMessageInfo();
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.strMsgName = "B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET";
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof (B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET);
        CPBFieldInfo cpbFieldInfo1 = new CPBFieldInfo(1, "bout_id", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo1);
        CPBFieldInfo cpbFieldInfo2 = new CPBFieldInfo(2, "exp", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo2);
        B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo;
    }

    public int bout_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._bout_id.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._bout_id = new int?(value);
      }
    }

    public int exp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Like bout_id, this getter throws if exp was never set; a present 0 and an absent value
        // cannot be confused.
        return this._exp.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._exp = new int?(value);
      }
    }
  }
}
