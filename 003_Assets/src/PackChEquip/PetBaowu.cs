/*
 * Holds four required integer values, a level and its experience counters, and describes them to
 * PBBase through a static descriptor built on first use. Unlike the optional stats in Effects,
 * each public property is a plain int backed by a nullable field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::PBBase;
namespace PackChEquip {

  public class PetBaowu : pb::IPBData {

    #region Constructor

    public PetBaowu(){}

    #endregion

    #region MessageFieldNumber

    #endregion

    #region Field
    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   level = 1
    //   required int32 level
    private System.Nullable<int> _level;
    /// <summary>
    /// Reading level before any assignment calls .Value on a null Nullable&lt;int&gt; and throws
    /// InvalidOperationException. Once it has been set, reads return the stored number.
    /// </summary>
    public int level {
      get { return _level.Value; }
      set { _level = value; }
    }

    //   eat_exp = 2
    //   required int32 eat_exp
    private System.Nullable<int> _eat_exp;
    public int eat_exp {
      get { return _eat_exp.Value; }
      set { _eat_exp = value; }
    }

    //   need_exp = 3
    //   required int32 need_exp
    private System.Nullable<int> _need_exp;
    public int need_exp {
      get { return _need_exp.Value; }
      set { _need_exp = value; }
    }

    //   total_exp = 4
    //   required int32 total_exp
    private System.Nullable<int> _total_exp;
    public int total_exp {
      get { return _total_exp.Value; }
      set { _total_exp = value; }
    }

    /// <summary>
    /// Builds the descriptor on the first call, as Effects does, but passes false as the fourth
    /// argument for these required fields.
    /// </summary>
    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackChEquip";
          gs_PBMsgInfo.strMsgName = "PetBaowu";
          gs_PBMsgInfo.tpCreateMsg = typeof(PetBaowu);
          pb::CPBFieldInfo fieldInfo;
          // Entries use field numbers 1 to 4 with no gaps, and code 12 for each int field.
          fieldInfo = new pb::CPBFieldInfo(1, "level", false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "eat_exp", false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "need_exp", false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "total_exp", false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }

    #endregion
  }
}

#endregion Designer generated code
