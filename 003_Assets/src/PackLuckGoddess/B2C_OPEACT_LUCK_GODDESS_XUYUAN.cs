/*
 * Describes a five-int message. Its first two fields, bout_id and times as 1 and 2, match the
 * request C2B_OPEACT_LUCK_GODDESS_XUYUAN, and baoji_multi, exp and add_exp follow as 3 to 5.
 * GetPBMsgInfo builds and caches the field table on its first call. Each property wraps a nullable
 * backing field, so a value counts as present only once it has been set.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLuckGoddess
{
  public class B2C_OPEACT_LUCK_GODDESS_XUYUAN : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Every backing field starts null, and the public getters read .Value. Reading a field that
    /// was never set or filled throws InvalidOperationException rather than returning 0.
    /// </summary>
    private int? _bout_id;
    private int? _times;
    private int? _baoji_multi;
    private int? _exp;
    private int? _add_exp;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public B2C_OPEACT_LUCK_GODDESS_XUYUAN()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // Field entries are added in number order, and AddFldInfoFinished is called only after the
      // last one. A new field goes before that call, with the next unused number, here 6.
      if (B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo == null)
      {
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo = new CPBMessageInfo();
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.strMsgName = "B2C_OPEACT_LUCK_GODDESS_XUYUAN";
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.tpCreateMsg = typeof (B2C_OPEACT_LUCK_GODDESS_XUYUAN);
        // All five entries differ only in number and name: each is typed int, takes no nested
        // descriptor, and passes the same 12 and false flags.
        CPBFieldInfo cpbFieldInfo1 = new CPBFieldInfo(1, "bout_id", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo1);
        CPBFieldInfo cpbFieldInfo2 = new CPBFieldInfo(2, "times", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo2);
        CPBFieldInfo cpbFieldInfo3 = new CPBFieldInfo(3, "baoji_multi", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo3);
        CPBFieldInfo cpbFieldInfo4 = new CPBFieldInfo(4, "exp", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo4);
        CPBFieldInfo cpbFieldInfo5 = new CPBFieldInfo(5, "add_exp", false, false, null, typeof (int), 12, false, false);
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo5);
        B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return B2C_OPEACT_LUCK_GODDESS_XUYUAN.gs_PBMsgInfo;
    }

    public int bout_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._bout_id.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // Setting 0 still marks the field as present, because the backing field becomes 0 rather
        // than null.
        this._bout_id = new int?(value);
      }
    }

    public int times
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._times.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._times = new int?(value);
      }
    }

    public int baoji_multi
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._baoji_multi.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._baoji_multi = new int?(value);
      }
    }

    public int exp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._exp.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._exp = new int?(value);
      }
    }

    public int add_exp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._add_exp.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._add_exp = new int?(value);
      }
    }
  }
}
