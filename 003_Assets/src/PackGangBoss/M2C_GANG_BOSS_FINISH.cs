/*
 * A message holding two optional values: harm as a long and hp_percent as a float. GetPBMsgInfo
 * describes them as fields 1 and 2 with no nested message info. The properties keep each value in
 * a nullable backing field, so an unset value stays separate from a stored zero.
 */
namespace PackGangBoss
{
  using System.Runtime.CompilerServices;
  using PBBase;

  public class M2C_GANG_BOSS_FINISH : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Both backing fields start as null, and only their setters make them hold a value.
    /// </summary>
    private long? _harm;
    private float? _hp_percent;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_GANG_BOSS_FINISH()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_GANG_BOSS_FINISH.gs_PBMsgInfo == null)
      {
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90262);
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90666);
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo.tpCreateMsg = typeof (M2C_GANG_BOSS_FINISH);
        // Field 1 describes the long harm value. The same local is then reused for field 2 once
        // field 1 has been added.
        PBBase.CPBFieldInfo cpbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81052), false, false, (PBBase.CPBMessageInfo) null, typeof (long), 13, false, false);
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo);
        cpbFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90422), false, false, (PBBase.CPBMessageInfo) null, typeof (float), 18, false, false);
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo);
        M2C_GANG_BOSS_FINISH.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_GANG_BOSS_FINISH.gs_PBMsgInfo;
    }

    public long harm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Reading harm before any set throws InvalidOperationException, because Value is read on a
        // null nullable.
        return this._harm.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._harm = new long?(value);
      }
    }

    public float hp_percent
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // hp_percent follows the same rule as harm: reading it throws until a value has been set.
        return this._hp_percent.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._hp_percent = new float?(value);
      }
    }
  }
}
