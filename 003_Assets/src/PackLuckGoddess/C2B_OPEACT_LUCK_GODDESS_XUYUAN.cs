/*
 * Describes the two-int request that is paired by name with B2C_OPEACT_LUCK_GODDESS_XUYUAN,
 * carrying bout_id as field 1 and times as field 2. GetPBMsgInfo builds the field table once and
 * caches it statically, and the properties hide the nullable storage behind plain ints.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLuckGoddess
{
  public class C2B_OPEACT_LUCK_GODDESS_XUYUAN : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Both start null. The getters use .Value, so reading either one before it is assigned throws
    /// InvalidOperationException.
    /// </summary>
    private int? _bout_id;
    private int? _times;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2B_OPEACT_LUCK_GODDESS_XUYUAN()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // Only the first call builds the descriptor; both AddFldInfo calls come before
      // AddFldInfoFinished.
      if (C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo == null)
      {
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo = new CPBMessageInfo();
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.strMsgName = "C2B_OPEACT_LUCK_GODDESS_XUYUAN";
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.tpCreateMsg = typeof (C2B_OPEACT_LUCK_GODDESS_XUYUAN);
        CPBFieldInfo cpbFieldInfo1 = new CPBFieldInfo(1, "bout_id", false, false, null, typeof (int), 12, false, false);
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo1);
        CPBFieldInfo cpbFieldInfo2 = new CPBFieldInfo(2, "times", false, false, null, typeof (int), 12, false, false);
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo2);
        C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2B_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo;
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

    public int times
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._times.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._times = new int?(value);
      }
    }
  }
}
