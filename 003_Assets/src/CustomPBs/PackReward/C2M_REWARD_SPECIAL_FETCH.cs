namespace PackRewardSpecial
{
  using PBBase;

  public class C2M_REWARD_SPECIAL_FETCH : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Stays null until the setter runs; reading reward_id before then throws
    /// InvalidOperationException from Nullable.Value.
    /// </summary>
    private int? _reward_id;

    public int reward_id
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._reward_id.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._reward_id = new int?(value);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public C2M_REWARD_SPECIAL_FETCH()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo == null)
      {
        C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo = new CPBMessageInfo();
        C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(150842);
        C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151766);
        C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof (C2M_REWARD_SPECIAL_FETCH);
        // Field number 1 is typed int and PBDT_INT32, and its name lookup value 68384 is also used
        // by the reward_id field of M2C_REWARD_SPECIAL_FETCH.
        C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68384), false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return C2M_REWARD_SPECIAL_FETCH.gs_PBMsgInfo;
    }
  }
}
