/*
 * Describes one per-camp result entry. It is used as the element type of the camp_infos list in
 * M2C_NEW_GANG_BATTLE_FINISH, whose descriptor calls GetPBMsgInfo here. It holds four unsigned
 * values, one string and one signed integer. GetPBMsgInfo builds and caches the descriptor on the
 * first call, with tags 1 to 6 registered in order. The value-type properties wrap nullable
 * fields.
 */
namespace PackGangBattleNew
{
    public class camp_result : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Each nullable field stays null until it is assigned. Reading the matching property
        /// before then throws InvalidOperationException from .Value.
        /// </summary>
        private uint? _camp;
        private uint? _gang_id;
        private string _gang_title;
        private uint? _total_score;
        private uint? _rank;
        private int? _weiwang;

        public camp_result() { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
            gs_PBMsgInfo.strMsgName = "camp_result";
            gs_PBMsgInfo.tpCreateMsg = typeof(camp_result);
            PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "camp", false, false, null, typeof(uint), 0x10, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(2, "gang_id", false, false, null, typeof(uint), 0x10, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(3, "gang_title", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(4, "total_score", false, false, null, typeof(uint), 0x10, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(5, "rank", false, false, null, typeof(uint), 0x10, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            // weiwang is the only signed field. It is registered with typeof(int) and its own type
            // code, and it is backed by int?, so it can hold negative values.
            info = new PBBase.CPBFieldInfo(6, "weiwang", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            // This closes the descriptor after all six fields. Because the result is cached, later
            // calls reuse this instance, including the call made while the
            // M2C_NEW_GANG_BATTLE_FINISH descriptor is being built.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        public uint camp
        {
            get { return this._camp.Value; }
            set { this._camp = value; }
        }

        public uint gang_id
        {
            get { return this._gang_id.Value; }
            set { this._gang_id = value; }
        }

        public string gang_title
        {
            get { return this._gang_title; }
            set { this._gang_title = value; }
        }

        public uint total_score
        {
            get { return this._total_score.Value; }
            set { this._total_score = value; }
        }

        public uint rank
        {
            get { return this._rank.Value; }
            set { this._rank = value; }
        }

        public int weiwang
        {
            get { return this._weiwang.Value; }
            set { this._weiwang = value; }
        }
    }
}
