/*
 * Describes the data types exchanged for the dragon training activity: a rank entry with a name
 * and three int values, an empty request, a role-state reply with a list of ids, and a reply of
 * three second counts. Each class builds its CPBMessageInfo once on demand in GetPBMsgInfo,
 * registering field descriptors in tag order before AddFldInfoFinished, and caches it in its own
 * static field. Optional int fields sit in nullable backing fields exposed as plain int
 * properties, so unset values throw on read. The string, the list and the one int? property return
 * null instead.
 */
namespace PackDragonTrain
{
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  using IPBData = PBBase.IPBData;
  using CPBMessageInfo = PBBase.CPBMessageInfo;
  using CPBFieldInfo = PBBase.CPBFieldInfo;

  public class ScoreRankItem: IPBData
  {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public ScoreRankItem()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "ScoreRankItem";
        gs_PBMsgInfo.strPkgName = "com.road.yishi.proto.activity.dragon";
        gs_PBMsgInfo.tpCreateMsg = typeof(ScoreRankItem);
        CPBFieldInfo pbFldInfo;
        // 可选字段: string name
        pbFldInfo = new CPBFieldInfo(1, "name",  false, false, null,  typeof(string),  20,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 rank
        pbFldInfo = new CPBFieldInfo(2, "rank",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 score
        pbFldInfo = new CPBFieldInfo(3, "score",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 dragon_star
        pbFldInfo = new CPBFieldInfo(4, "dragon_star",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    public string name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._name; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._name = value; }
    }

    public int rank
    {
      // rank, score and dragon_star read Nullable.Value, so an entry missing any of them throws
      // InvalidOperationException on read rather than returning 0.
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._rank.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._rank = value; }
    }

    public int score
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._score.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._score = value; }
    }

    public int dragon_star
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._dragon_star.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._dragon_star = value; }
    }
    
    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    /// <summary>
    /// Unlike the int fields, name needs no nullable wrapper, because null already marks it absent.
    /// </summary>
    private string _name;
    
    private int? _rank;
    
    private int? _score;
    
    private int? _dragon_star;
  }

  public class C2B_DRAGONTRAIN_INFO: IPBData
  {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public C2B_DRAGONTRAIN_INFO()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "C2B_DRAGONTRAIN_INFO";
        gs_PBMsgInfo.strPkgName = "com.road.yishi.proto.activity.dragon";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2B_DRAGONTRAIN_INFO);
        // No fields are registered, so AddFldInfoFinished closes an empty list and the message
        // carries only its name, package and type.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    private static CPBMessageInfo gs_PBMsgInfo = null;
  }

  public class M2C_DRAGONTRAIN_ROLE: IPBData
  {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public M2C_DRAGONTRAIN_ROLE()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "M2C_DRAGONTRAIN_ROLE";
        gs_PBMsgInfo.strPkgName = "com.road.yishi.proto.activity.dragon";
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DRAGONTRAIN_ROLE);
        CPBFieldInfo pbFldInfo;
        // int32 selected_train_dragon_id
        pbFldInfo = new CPBFieldInfo(1, "selected_train_dragon_id",  false, true, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 reward_id
        pbFldInfo = new CPBFieldInfo(2, "reward_id",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // repeat  int32 dragon_train_ids
        pbFldInfo = new CPBFieldInfo(3, "dragon_train_ids", true, true, null, typeof(List<int> ), 12, false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 dragon_train_activity_lv
        pbFldInfo = new CPBFieldInfo(4, "dragon_train_activity_lv",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Returns the nullable value directly, so an absent id reads as null and never throws.
    /// </summary>
    public int? selected_train_dragon_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._selected_train_dragon_id; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._selected_train_dragon_id = value; }
    }

    public int reward_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._reward_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._reward_id = value; }
    }

    /// <summary>
    /// The getter and setter pass the list reference through, so changes made to a returned list
    /// are seen by this message.
    /// </summary>
    public List<int> dragon_train_ids
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._dragon_train_ids; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._dragon_train_ids = value; }
    }

    /// <summary>
    /// Tag 4 follows the repeated field at tag 3; like reward_id, reading it unset throws.
    /// </summary>
    public int dragon_train_activity_lv
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._dragon_train_activity_lv.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._dragon_train_activity_lv = value; }
    }
    
    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    private int? _selected_train_dragon_id;
    
    private int? _reward_id;
    
    private List<int> _dragon_train_ids;
    
    private int? _dragon_train_activity_lv;
  }

  public class M2C_DRAGONTRAIN_INFO: IPBData
  {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public M2C_DRAGONTRAIN_INFO()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
    {
      if(gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "M2C_DRAGONTRAIN_INFO";
        gs_PBMsgInfo.strPkgName = "com.road.yishi.proto.activity.dragon";
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DRAGONTRAIN_INFO);
        CPBFieldInfo pbFldInfo;
        // 可选字段: int32 war_prepare_sec
        pbFldInfo = new CPBFieldInfo(1, "war_prepare_sec",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 prepare_end_sec
        pbFldInfo = new CPBFieldInfo(2, "prepare_end_sec",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        // 可选字段: int32 war_end_sec
        pbFldInfo = new CPBFieldInfo(3, "war_end_sec",  false, false, null,  typeof(int),  12,  false, false);
        gs_PBMsgInfo.AddFldInfo(pbFldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Reading any of the three second values before it is set throws InvalidOperationException;
    /// assigning 0 counts as set.
    /// </summary>
    public int war_prepare_sec
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._war_prepare_sec.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._war_prepare_sec = value; }
    }

    public int prepare_end_sec
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._prepare_end_sec.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._prepare_end_sec = value; }
    }

    public int war_end_sec
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
get { return this._war_end_sec.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
set { this._war_end_sec = value; }
    }
    
    /// <summary>
    /// Shared by all instances, it stays null until the first GetPBMsgInfo call.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    private int? _war_prepare_sec;
    
    private int? _prepare_end_sec;
    
    private int? _war_end_sec;
  }
}
