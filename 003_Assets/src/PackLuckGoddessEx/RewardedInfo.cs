/*
 * Describes one entry holding bout_id, rewarded_cid and rewarded_nick, numbered 1 to 3.
 * GetPBMsgInfo caches its descriptor in a static on the first call. Only bout_id hides its
 * nullable storage. rewarded_cid is exposed as int? and rewarded_nick as a string, so either of
 * them can read back as null.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLuckGoddessEx
{
  public class RewardedInfo : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    private int? _bout_id;
    private int? _rewarded_cid;
    private string _rewarded_nick;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RewardedInfo()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (RewardedInfo.gs_PBMsgInfo == null)
      {
        RewardedInfo.gs_PBMsgInfo = new CPBMessageInfo();
        RewardedInfo.gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
        RewardedInfo.gs_PBMsgInfo.strMsgName = "RewardedInfo";
        RewardedInfo.gs_PBMsgInfo.tpCreateMsg = typeof (RewardedInfo);
        CPBFieldInfo cpbFieldInfo1 = new CPBFieldInfo(1, "bout_id", false, false, null, typeof (int), 12, false, false);
        RewardedInfo.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo1);
        // rewarded_cid and rewarded_nick pass true as the fourth argument, while bout_id passes
        // false. In these files that flag is true exactly where the property can return null.
        CPBFieldInfo cpbFieldInfo2 = new CPBFieldInfo(2, "rewarded_cid", false, true, null, typeof (int), 12, false, false);
        RewardedInfo.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo2);
        CPBFieldInfo cpbFieldInfo3 = new CPBFieldInfo(3, "rewarded_nick", false, true, null, typeof (string), 20, false, false);
        RewardedInfo.gs_PBMsgInfo.AddFldInfo(cpbFieldInfo3);
        RewardedInfo.gs_PBMsgInfo.AddFldInfoFinished();
      }
      return RewardedInfo.gs_PBMsgInfo;
    }

    public int bout_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Throws InvalidOperationException when bout_id was never set, unlike the other two
        // properties, which return null.
        return this._bout_id.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._bout_id = new int?(value);
      }
    }

    public int? rewarded_cid
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Returns the stored int? unchanged, so null means no value was set.
        return this._rewarded_cid;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rewarded_cid = value;
      }
    }

    public string rewarded_nick
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._rewarded_nick;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rewarded_nick = value;
      }
    }
  }
}
