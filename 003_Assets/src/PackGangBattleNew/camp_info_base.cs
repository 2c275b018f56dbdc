/*
 * Carries a reduced camp record of just camp, bind_score and total_score, with the same lazily
 * built static descriptor and nullable-backed properties as camp_info.
 */
using PBBase;

namespace PackGangBattleNew
{
    public class camp_info_base : IPBData
    {
        private int? _camp;
        private int? _bind_score;
        private int? _total_score;

        public camp_info_base()
        {
        }

        static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is created on the first call and given three int fields numbered 1 to
            // 3 in property order. It is closed with AddFldInfoFinished and returned unchanged
            // afterwards.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(camp_info_base);
                gs_PBMsgInfo.strMsgName = "camp_info_base";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                CPBFieldInfo stPBFldInfo = new CPBFieldInfo(1, "camp", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(2, "bind_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(3, "total_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int camp
        {
            get
            {
                return this._camp.Value;
            }
            set
            {
                this._camp = value;
            }
        }

        public int bind_score
        {
            get
            {
                // Reads through Nullable.Value, so a bind_score that was never assigned throws
                // rather than reading as 0. Any int assigned, including 0 or a negative, is stored
                // and returned as given.
                return this._bind_score.Value;
            }
            set
            {
                this._bind_score = value;
            }
        }

        public int total_score
        {
            get
            {
                return this._total_score.Value;
            }
            set
            {
                this._total_score = value;
            }
        }
    }
}
