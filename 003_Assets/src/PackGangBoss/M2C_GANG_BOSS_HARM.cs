/*
 * A message holding harm as a long and end_time as a uint, which GetPBMsgInfo registers as fields
 * 1 and 2. The harm field is declared with the same name key and settings as harm in
 * M2C_GANG_BOSS_FINISH. Both values sit in nullable backing fields until they are set.
 */
namespace PackGangBoss
{
  using System.Runtime.CompilerServices;
  using PBBase;

  public class M2C_GANG_BOSS_HARM : PBBase.IPBData
  {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    private long? _harm;
    /// <summary>
    /// Both backing fields stay null until their setter runs.
    /// </summary>
    private uint? _end_time;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_GANG_BOSS_HARM()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_GANG_BOSS_HARM.gs_PBMsgInfo == null)
      {
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90262);
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90710);
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo.tpCreateMsg = typeof (M2C_GANG_BOSS_HARM);
        PBBase.CPBFieldInfo cpbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81052), false, false, (PBBase.CPBMessageInfo) null, typeof (long), 13, false, false);
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo);
        // The second field entry is built only after field 1 is added, so the fields are
        // registered in number order.
        cpbFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, (PBBase.CPBMessageInfo) null, typeof (uint), 16, false, false);
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo);
        M2C_GANG_BOSS_HARM.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_GANG_BOSS_HARM.gs_PBMsgInfo;
    }

    public long harm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Throws InvalidOperationException if harm was never set.
        return this._harm.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._harm = new long?(value);
      }
    }

    public uint end_time
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Like harm, reading end_time before it has been set throws.
        return this._end_time.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // The setter always marks the field as present, even when the value is 0.
        this._end_time = new uint?(value);
      }
    }
  }
}
