using System;
using System.Collections.Generic;
using PBBase;

namespace PackJunBeiWar
{
    // 上一场的结束排名
    public class B2C_JUNBEIWAR_PRE_END_RANK : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackJunBeiWar";
                gs_PBMsgInfo.strMsgName = "B2C_JUNBEIWAR_PRE_END_RANK";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_JUNBEIWAR_PRE_END_RANK);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "win_zhenyin_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "lose_zhenyin_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "win_info", true, true, JunBeiWarEndInfo.GetPBMsgInfo(), typeof(List<JunBeiWarEndInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "lose_info", true, true, JunBeiWarEndInfo.GetPBMsgInfo(), typeof(List<JunBeiWarEndInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "zhen_yin_score", true, true, JunBeiZhenYinScore.GetPBMsgInfo(), typeof(List<JunBeiZhenYinScore>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 win_zhenyin_id { get { return _win_zhenyin_id.Value; } set { _win_zhenyin_id = value; } }
        private System.Nullable<Int32> _win_zhenyin_id = null;
        public Int32 lose_zhenyin_id { get { return _lose_zhenyin_id.Value; } set { _lose_zhenyin_id = value; } }
        private System.Nullable<Int32> _lose_zhenyin_id = null;
        public List<JunBeiWarEndInfo> win_info { get { return _win_info; } set { _win_info = value; } }
        private List<JunBeiWarEndInfo> _win_info = null;
        public List<JunBeiWarEndInfo> lose_info { get { return _lose_info; } set { _lose_info = value; } }
        private List<JunBeiWarEndInfo> _lose_info = null;
        public List<JunBeiZhenYinScore> zhen_yin_score { get { return _zhen_yin_score; } set { _zhen_yin_score = value; } }
        private List<JunBeiZhenYinScore> _zhen_yin_score = null;
    }
}
