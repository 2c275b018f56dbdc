/*
 * Holds one family record for the PBBase message layer. Each scalar field uses a nullable backing
 * value, so a field that was never set stays distinct from zero. A shared schema, built once, maps
 * tags 1–7 to the properties. The two nested message fields link to the family_member and
 * family_tree schemas.
 */
#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族信息
  public class family : pb::IPBData {

    public family(){}

    /// <summary>
    /// Schema shared by every instance; it stays null until the first GetPBMsgInfo call fills it.
    /// </summary>
    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1
    private System.Nullable<int> _id;
    /// <summary>
    /// Reads 0 when _id was never assigned. The same pattern applies to type and tree_level.
    /// </summary>
    public int id {
      get { return _id ?? default(int); }
      set { _id = value; }
    }

    //   title = 2  家族名
    private string _title;
    public string title {
      get { return _title; }
      set { _title = value; }
    }

    //   type = 3  家族树类型
    private System.Nullable<int> _type;
    public int type {
      get { return _type ?? default(int); }
      set { _type = value; }
    }

    //   tree_level = 4  家族等级
    private System.Nullable<int> _tree_level;
    public int tree_level {
      get { return _tree_level ?? default(int); }
      set { _tree_level = value; }
    }

    //   members = 5
    private List<family_member> _members = new List<family_member>();
    /// <summary>
    /// Starts as an empty list rather than null, though the setter accepts any value, including
    /// null.
    /// </summary>
    public List<family_member> members {
      get { return _members; }
      set { _members = value; }
    }

    //   trees = 6
    private family_tree _trees;
    /// <summary>
    /// Stays null until a family_tree is assigned.
    /// </summary>
    public family_tree trees {
      get { return _trees; }
      set { _trees = value; }
    }

    //   notice = 7  家族宗旨
    private string _notice;
    public string notice {
      get { return _notice; }
      set { _notice = value; }
    }

    /// <summary>
    /// Builds the schema on the first call and returns that same cached object on later calls.
    /// Fields are registered in tag order before the build is closed.
    /// </summary>
    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "family";
          gs_PBMsgInfo.tpCreateMsg = typeof(family);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "tree_level", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          // This is the only field here whose third argument is true. It carries family_member's
          // schema and a List type, which matches the repeated members property.
          fieldInfo = new pb::CPBFieldInfo(5, "members", true, true, family_member.GetPBMsgInfo(), typeof(List<family_member>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "trees", false, true, family_tree.GetPBMsgInfo(), typeof(family_tree), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(7, "notice", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          // Called once, after all seven fields have been added.
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
