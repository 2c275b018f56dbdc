using System;
using System.Collections.Generic;
using PBBase;

namespace PackJunBeiWar
{
    // 军备战基础信息
    public class PKM2C_JUNBEIWAR_BASE_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackJunBeiWar";
                gs_PBMsgInfo.strMsgName = "PKM2C_JUNBEIWAR_BASE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JUNBEIWAR_BASE_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "middle_junbei_count", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "zhen_yin_score", true, true, JunBeiZhenYinScore.GetPBMsgInfo(), typeof(List<JunBeiZhenYinScore>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 middle_junbei_count { get { return _middle_junbei_count.Value; } set { _middle_junbei_count = value; } }
        private System.Nullable<Int32> _middle_junbei_count = null;
        public List<JunBeiZhenYinScore> zhen_yin_score { get { return _zhen_yin_score; } set { _zhen_yin_score = value; } }
        private List<JunBeiZhenYinScore> _zhen_yin_score = null;
    }
}
