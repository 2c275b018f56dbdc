/*
 * Describes a request message that carries no fields. GetPBMsgInfo builds a CPBMessageInfo on the
 * first call, holding a package name, a message name and this type for creating instances. It
 * stores that object in a static field and returns the same one on every later call.
 */
namespace PackRewardSpecial
{
  using PBBase;

  public class C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // Built only on the first call; later calls skip straight to the return.
      if (C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo == null)
      {
        C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo = new CPBMessageInfo();
        C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(150842);
        C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151614);
        C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.tpCreateMsg = typeof (C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD);
        C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD.gs_PBMsgInfo;
    }
  }
}
