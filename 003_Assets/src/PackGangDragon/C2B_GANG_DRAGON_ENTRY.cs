/*
 * A message with no fields that shares its package key with B2C_GANG_DRAGON_ENTRY. GetPBMsgInfo
 * builds and caches a descriptor naming the package, the message and this class.
 */
namespace PackGangDragon
{
  using System.Runtime.CompilerServices;
  using PBBase;

  public class C2B_GANG_DRAGON_ENTRY : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2B_GANG_DRAGON_ENTRY()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo == null)
      {
        C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90750);
        // Only the message-name key sets this descriptor apart from the other PackGangDragon
        // message.
        C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90782);
        C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo.tpCreateMsg = typeof (C2B_GANG_DRAGON_ENTRY);
        // No AddFldInfo calls come before this step, so the descriptor is finished with an empty
        // field list.
        C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2B_GANG_DRAGON_ENTRY.gs_PBMsgInfo;
    }
  }
}
