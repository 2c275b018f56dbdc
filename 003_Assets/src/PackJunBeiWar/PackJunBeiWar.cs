/*
 * Defines the data classes for the JunBeiWar (军备赛) messages: a player score row, an end-of-match
 * summary row, a faction score, and a field-less client request. Each class lazily builds one
 * static CPBMessageInfo the first time GetPBMsgInfo is called. That object records the message
 * name, the class type in tpCreateMsg, and the NetCommon package name with its dots removed. It
 * then holds one CPBFieldInfo per field, ending with AddFldInfoFinished. Properties wrap nullable
 * backing fields, and each int getter casts, so reading a value that was never assigned throws
 * InvalidOperationException.
 */
namespace PackJunBeiWar {
//////////////////////////////////////////////////
// JunBeiWarRoleScore
// 军备赛-玩家得分信息
public class JunBeiWarRoleScore : PBBase.IPBData {

    /// <summary>
    /// Cache shared by every JunBeiWarRoleScore instance; it stays null until the first
    /// GetPBMsgInfo call fills it, and later calls reuse it.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

    // 排序唯一key
    private string _unique_key;
    // 排行
    private System.Nullable<int> _rank;
    // 昵称
    private string _nick;
    // 总积分
    private System.Nullable<int> _score;
    // 全局aoi节点索引ID
    private System.Nullable<int> _aoi_id;

    public JunBeiWarRoleScore()
    {
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fldInfo;
        // Builds the description only once; every later call skips this block and returns the
        // cached object.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();

            gs_PBMsgInfo.strMsgName = "PackJunBeiWar.JunBeiWarRoleScore";
            gs_PBMsgInfo.tpCreateMsg = typeof(JunBeiWarRoleScore);
            // The package name has its dots stripped, so a name of the form "a.b" is stored as
            // "ab".
            gs_PBMsgInfo.strPkgName = global::PBMsgDefine.PBPkgName.NetCommon.Replace(".", "");

            // The field numbers here run 1 to 5 and match the declaration order of the backing
            // fields. unique_key is the only field in this class whose fourth argument is true.
            fldInfo = new PBBase.CPBFieldInfo(1, "unique_key", false, true, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(2, "rank", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(4, "score", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(5, "aoi_id", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            // Runs only after all five fields have been added, so the description is complete
            // before it is cached and returned.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public string unique_key
    {
        get { return _unique_key; }
        set { _unique_key = value; }
    }
    public int rank
    {
        // The cast from Nullable<int> throws if _rank is null, so rank must be assigned before it
        // is read. The same holds for score and aoi_id.
        get { return (int)_rank; }
        set { _rank = value; }
    }
    public string nick
    {
        get { return _nick; }
        set { _nick = value; }
    }
    public int score
    {
        get { return (int)_score; }
        set { _score = value; }
    }
    public int aoi_id
    {
        get { return (int)_aoi_id; }
        set { _aoi_id = value; }
    }

}

}
namespace PackJunBeiWar {


//////////////////////////////////////////////////
// JunBeiWarEndInfo
// 军备赛结束信息
public class JunBeiWarEndInfo : PBBase.IPBData {

    /// <summary>
    /// JunBeiWarEndInfo keeps its own cache, separate from the one in JunBeiWarRoleScore, although
    /// both have the same name.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

    // 排序唯一key
    private string _unique_key;
    // 玩家职业
    private System.Nullable<int> _prof;
    // 玩家昵称
    private string _nick;
    // 玩家积分（玩家得分-入侵培养方得分）
    private System.Nullable<int> _score;
    // 全场击杀总数目
    private System.Nullable<int> _killedtotal;
    // 大军备培养数量
    private System.Nullable<int> _junbei_big;
    // 小军备培养数量
    private System.Nullable<int> _junbei_small;
    // 积分排名
    private System.Nullable<int> _rank;

    public JunBeiWarEndInfo()
    {
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fldInfo;
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();

            gs_PBMsgInfo.strMsgName = "PackJunBeiWar.JunBeiWarEndInfo";
            gs_PBMsgInfo.tpCreateMsg = typeof(JunBeiWarEndInfo);
            gs_PBMsgInfo.strPkgName = global::PBMsgDefine.PBPkgName.NetCommon.Replace(".", "");

            // Unlike JunBeiWarRoleScore, unique_key here passes false as the fourth argument, so
            // every field in this message is declared with the same flags.
            fldInfo = new PBBase.CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(2, "prof", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(4, "score", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(5, "killedtotal", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(6, "junbei_big", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(7, "junbei_small", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(8, "rank", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            // Finishes the description after all eight fields, numbered 1 to 8, have been added in
            // declaration order.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public string unique_key
    {
        get { return _unique_key; }
        set { _unique_key = value; }
    }
    public int prof
    {
        // Reading prof throws when _prof was never set. This applies to every int property in this
        // class.
        get { return (int)_prof; }
        set { _prof = value; }
    }
    public string nick
    {
        get { return _nick; }
        set { _nick = value; }
    }
    public int score
    {
        get { return (int)_score; }
        set { _score = value; }
    }
    public int killedtotal
    {
        get { return (int)_killedtotal; }
        set { _killedtotal = value; }
    }
    public int junbei_big
    {
        get { return (int)_junbei_big; }
        set { _junbei_big = value; }
    }
    public int junbei_small
    {
        get { return (int)_junbei_small; }
        set { _junbei_small = value; }
    }
    public int rank
    {
        get { return (int)_rank; }
        set { _rank = value; }
    }

}

}
namespace PackJunBeiWar {


//////////////////////////////////////////////////
// JunBeiZhenYinScore
// 军备赛-阵营积分信息
public class JunBeiZhenYinScore : PBBase.IPBData {

    /// <summary>
    /// Lazily filled cache for the faction score message; it is separate from the other classes'
    /// caches.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

    // 阵营Id
    private System.Nullable<int> _zhen_yin_id;
    // 阵营积分
    private System.Nullable<int> _score;

    public JunBeiZhenYinScore()
    {
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fldInfo;
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();

            gs_PBMsgInfo.strMsgName = "PackJunBeiWar.JunBeiZhenYinScore";
            gs_PBMsgInfo.tpCreateMsg = typeof(JunBeiZhenYinScore);
            gs_PBMsgInfo.strPkgName = global::PBMsgDefine.PBPkgName.NetCommon.Replace(".", "");

            // Only two int fields, zhen_yin_id as field 1 and score as field 2, make up this
            // message.
            fldInfo = new PBBase.CPBFieldInfo(1, "zhen_yin_id", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo(2, "score", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public int zhen_yin_id
    {
        // Throws if no faction id has been assigned yet, because of the cast from the null
        // nullable.
        get { return (int)_zhen_yin_id; }
        set { _zhen_yin_id = value; }
    }
    public int score
    {
        get { return (int)_score; }
        set { _score = value; }
    }

}

}
namespace PackJunBeiWar {

using System;

//////////////////////////////////////////////////
// C2B_JUNBEIWAR_PRE_END_RANK
// 请求军备赛排行信息
public class C2B_JUNBEIWAR_PRE_END_RANK : PBBase.IPBData {

    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

    /// <summary>
    /// The request carries no data, so building an instance is enough to form the message.
    /// </summary>
    public C2B_JUNBEIWAR_PRE_END_RANK()
    {
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        // No fields are added, so no fldInfo local is needed. The description holds only the name,
        // type and package before AddFldInfoFinished.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();

            gs_PBMsgInfo.strMsgName = "PackJunBeiWar.C2B_JUNBEIWAR_PRE_END_RANK";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_JUNBEIWAR_PRE_END_RANK);
            gs_PBMsgInfo.strPkgName = global::PBMsgDefine.PBPkgName.NetCommon.Replace(".", "");

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

}

}
