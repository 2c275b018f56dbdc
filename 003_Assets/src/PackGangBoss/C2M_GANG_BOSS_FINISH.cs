/*
 * A message with no fields. GetPBMsgInfo lazily builds and caches a CPBMessageInfo that holds a
 * package name, a message name and this class as the type to create.
 */
namespace PackGangBoss
{
  using System.Runtime.CompilerServices;
  using PBBase;

  public class C2M_GANG_BOSS_FINISH : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_GANG_BOSS_FINISH()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (C2M_GANG_BOSS_FINISH.gs_PBMsgInfo == null)
      {
        C2M_GANG_BOSS_FINISH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        C2M_GANG_BOSS_FINISH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90262);
        C2M_GANG_BOSS_FINISH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90622);
        C2M_GANG_BOSS_FINISH.gs_PBMsgInfo.tpCreateMsg = typeof (C2M_GANG_BOSS_FINISH);
        // AddFldInfoFinished still runs when no fields were added, and closes the descriptor
        // before it is returned.
        C2M_GANG_BOSS_FINISH.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2M_GANG_BOSS_FINISH.gs_PBMsgInfo;
    }
  }
}
