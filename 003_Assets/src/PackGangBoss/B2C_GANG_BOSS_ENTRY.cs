/*
 * A message type with no fields. GetPBMsgInfo fills one shared CPBMessageInfo with a package name,
 * a message name and this class as the type to create, and adds no field entries.
 */
namespace PackGangBoss
{
  using System.Runtime.CompilerServices;
  using PBBase;

  public class B2C_GANG_BOSS_ENTRY : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public B2C_GANG_BOSS_ENTRY()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      // The descriptor is built only while the cached field is null; later calls return that same
      // instance.
      if (B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo == null)
      {
        B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90262);
        B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90580);
        B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo.tpCreateMsg = typeof (B2C_GANG_BOSS_ENTRY);
        B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return B2C_GANG_BOSS_ENTRY.gs_PBMsgInfo;
    }
  }
}
