/*
 * A message that carries one list of GangBossToplist entries. GetPBMsgInfo describes that list as
 * field 1, with the element layout taken from GangBossToplist's own descriptor, and the data
 * property holds the list itself.
 */
namespace PackGangBoss
{
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  using PBBase;

  public class B2C_GANG_BOSS_TOPLIST : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    private List<GangBossToplist> _data;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public B2C_GANG_BOSS_TOPLIST()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo == null)
      {
        B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90262);
        B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90492);
        B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo.tpCreateMsg = typeof (B2C_GANG_BOSS_TOPLIST);
        // GangBossToplist.GetPBMsgInfo runs here, so the nested descriptor is built or fetched
        // before this field entry refers to it.
        PBBase.CPBFieldInfo cpbFieldInfo1 = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17304), true, true, GangBossToplist.GetPBMsgInfo(), typeof (List<GangBossToplist>), 21, false, false);
        B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo1);
        // Called only after every AddFldInfo, once the field list is complete.
        B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return B2C_GANG_BOSS_TOPLIST.gs_PBMsgInfo;
    }

    /// <summary>
    /// Plain get and set on _data with no copy and no null check, so the list stays null until
    /// something assigns it.
    /// </summary>
    public List<GangBossToplist> data
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._data;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._data = value;
      }
    }
  }
}
