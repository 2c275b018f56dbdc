namespace PackRewardSpecial
{
  using PBBase;

  public class M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // The static description is created on the first call and reused afterwards, so all callers
      // receive the same CPBMessageInfo instance.
      if (M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo == null)
      {
        M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo = new CPBMessageInfo();
        M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(150842);
        M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151690);
        M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.tpCreateMsg = typeof (M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD);
        // Called with no AddFldInfo before it, leaving the description with zero fields.
        M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo;
    }
  }
}
