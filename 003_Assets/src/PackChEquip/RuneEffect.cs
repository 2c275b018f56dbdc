#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackChEquip {

  // 符文效果
  public class RuneEffect : pb::IPBData {

    public RuneEffect(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   level = 1
    private System.Nullable<int> _level;
    public int level {
      get { return _level ?? default(int); }
      set { _level = value; }
    }

    //   exp = 2
    private System.Nullable<int> _exp;
    public int exp {
      get { return _exp ?? default(int); }
      set { _exp = value; }
    }

    //   texp = 3  当前等级的最小经验
    private System.Nullable<int> _texp;
    public int texp {
      get { return _texp ?? default(int); }
      set { _texp = value; }
    }

    //   sub_effect_values = 4  次要效果值
    private Effects _sub_effect_values;
    public Effects sub_effect_values {
      get { return _sub_effect_values; }
      set { _sub_effect_values = value; }
    }

    //   addi_effect_values = 5  附加效果值
    private Effects _addi_effect_values;
    public Effects addi_effect_values {
      get { return _addi_effect_values; }
      set { _addi_effect_values = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackChEquip";
          gs_PBMsgInfo.strMsgName = "RuneEffect";
          gs_PBMsgInfo.tpCreateMsg = typeof(RuneEffect);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "level", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "exp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "texp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "sub_effect_values", false, true, Effects.GetPBMsgInfo(), typeof(Effects), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "addi_effect_values", false, true, Effects.GetPBMsgInfo(), typeof(Effects), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
