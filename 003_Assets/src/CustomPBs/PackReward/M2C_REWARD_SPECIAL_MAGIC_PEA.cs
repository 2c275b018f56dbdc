namespace PackRewardSpecial
{
  using PBBase;

  public class M2C_REWARD_SPECIAL_MAGIC_PEA : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Null until is_buyed_mpea is assigned; the byte property unwraps it with Value.
    /// </summary>
    private byte? _is_buyed_mpea;
    private short? _mpea_fetched_num;
    private int? _mpea_fetched_time;
    private int? _sum_gold;

    public byte is_buyed_mpea
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        // Throws InvalidOperationException when is_buyed_mpea was never set, unlike the three
        // optional properties below.
        return this._is_buyed_mpea.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._is_buyed_mpea = new byte?(value);
      }
    }

    /// <summary>
    /// Returns short? so an absent count stays null instead of throwing, and mpea_fetched_time and
    /// sum_gold follow the same pattern.
    /// </summary>
    public short? mpea_fetched_num
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._mpea_fetched_num;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._mpea_fetched_num = value;
      }
    }

    public int? mpea_fetched_time
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._mpea_fetched_time;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._mpea_fetched_time = value;
      }
    }

    public int? sum_gold
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._sum_gold;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._sum_gold = value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public M2C_REWARD_SPECIAL_MAGIC_PEA()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo == null)
      {
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo = new CPBMessageInfo();
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(150842);
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151870);
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.tpCreateMsg = typeof (M2C_REWARD_SPECIAL_MAGIC_PEA);
        // Field 1 passes false as the fourth argument, with typeof(byte) and PBDT_UINT8, matching
        // the non-nullable byte property.
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151930), false, false, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
        // Fields 2 to 4 pass true as the fourth argument, and these are the fields whose
        // properties are nullable. Fields 2 and 3 reuse the name lookup values 151960 and 151996
        // that also appear in M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151960), false, true, null, typeof (short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false));
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151996), false, true, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151136), false, true, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_REWARD_SPECIAL_MAGIC_PEA.gs_PBMsgInfo;
    }
  }
}
