/*
 * Describes a message that carries one list of RewardedInfo entries as field 1, so PBBase can
 * create and fill it by type. GetPBMsgInfo builds the descriptor on first use and caches it in a
 * static, pulling in the element type's own descriptor first.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using PBBase;

namespace PackLuckGoddess
{
  public class B2C_OPEACT_LUCK_GODDESS_REWARD_GET : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    private List<RewardedInfo> _rewarded_infos;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public B2C_OPEACT_LUCK_GODDESS_REWARD_GET()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // Only the first call builds the descriptor; every later call returns the same cached
      // instance.
      if (B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo == null)
      {
        B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo = new CPBMessageInfo();
        B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
        B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo.strMsgName = "B2C_OPEACT_LUCK_GODDESS_REWARD_GET";
        B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo.tpCreateMsg = typeof (B2C_OPEACT_LUCK_GODDESS_REWARD_GET);
        // Both flags are true here, unlike the plain int fields in the XUYUAN messages, and the
        // element descriptor comes from RewardedInfo.GetPBMsgInfo.
        CPBFieldInfo cpbFieldInfo = new CPBFieldInfo(1, "rewarded_infos", true, true, RewardedInfo.GetPBMsgInfo(), typeof (List<RewardedInfo>), 21, false, false);
        B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo);
        B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return B2C_OPEACT_LUCK_GODDESS_REWARD_GET.gs_PBMsgInfo;
    }

    public List<RewardedInfo> rewarded_infos
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Returns null until a list is assigned or filled in.
        return this._rewarded_infos;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rewarded_infos = value;
      }
    }
  }
}
