/*
 * Describes a request in PackLuckGoddessEx that has no fields or properties and is paired by name
 * with B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLuckGoddessEx
{
  public class C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // With no fields, the descriptor holds only the package, the message name and the type.
      // AddFldInfoFinished is still called once, on the first build.
      if (C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo == null)
      {
        C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo = new CPBMessageInfo();
        C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
        C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.strMsgName = "C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET";
        C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof (C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET);
        C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET.gs_PBMsgInfo;
    }
  }
}
