namespace PackRewardSpecial
{
  using PBBase;

  public class M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// All four backing fields start as null; a setter wraps its value, and no property can clear a
    /// field back to null.
    /// </summary>
    private int? _day;
    private short? _mpea_fetched_num;
    private int? _mpea_fetched_time;
    private int? _get_gold;

    public int day
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._day.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._day = new int?(value);
      }
    }

    public short mpea_fetched_num
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        // Unlike M2C_REWARD_SPECIAL_MAGIC_PEA, where this count is short? and may be absent, here
        // reading it before assignment throws.
        return this._mpea_fetched_num.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._mpea_fetched_num = new short?(value);
      }
    }

    public int mpea_fetched_time
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._mpea_fetched_time.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._mpea_fetched_time = new int?(value);
      }
    }

    public int get_gold
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
      {
        return this._get_gold.Value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
      {
        this._get_gold = new int?(value);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo == null)
      {
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo = new CPBMessageInfo();
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(150842);
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(152106);
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof (M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH);
        // Field 1 reuses the name lookup value 125182 from the day field of
        // C2M_REWARD_SPECIAL_MAGIC_PEA_FETCH, with the same number and type.
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(125182), false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // Fields 2 and 3 match fields 2 and 3 of M2C_REWARD_SPECIAL_MAGIC_PEA in number, name
        // lookup value and type. They pass false as the fourth argument, matching the non-nullable
        // properties here.
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151960), false, false, null, typeof (short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false));
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(151996), false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // Field 4 has its own name lookup value, unlike field 4 of M2C_REWARD_SPECIAL_MAGIC_PEA,
        // which registers sum_gold; both are typed int32.
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(152178), false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH.gs_PBMsgInfo;
    }
  }
}
