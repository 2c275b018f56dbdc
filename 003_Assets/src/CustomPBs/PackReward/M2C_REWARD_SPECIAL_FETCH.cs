namespace PackRewardSpecial
{
  using PBBase;

  public class M2C_REWARD_SPECIAL_FETCH : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Null until reward_id is set; reading the property before that throws
    /// InvalidOperationException.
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
    public M2C_REWARD_SPECIAL_FETCH()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo == null)
      {
        M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo = new CPBMessageInfo();
        M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(150842);
        M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151818);
        M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof (M2C_REWARD_SPECIAL_FETCH);
        // The fourth argument false matches the non-nullable reward_id property, unlike the
        // optional fields of M2C_REWARD_SPECIAL_MAGIC_PEA, which pass true.
        M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68384), false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_REWARD_SPECIAL_FETCH.gs_PBMsgInfo;
    }
  }
}
