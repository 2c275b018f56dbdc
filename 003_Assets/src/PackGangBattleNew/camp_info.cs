/*
 * Describes a camp entry with five integers and a title string, plus a descriptor that
 * GetPBMsgInfo builds once into the static gs_PBMsgInfo and returns on every later call. Each
 * integer sits in a nullable backing field, so a new instance starts with every value unset.
 * Setting a property fills its field, and reading one that was never set throws
 * InvalidOperationException from Nullable.Value. gang_title is instead a plain reference and reads
 * as null until it is assigned.
 */
using PBBase;

namespace PackGangBattleNew
{
    public class camp_info : IPBData
    {
        private int? _camp;
        private int? _gang_id;
        private string _gang_title;
        private int? _area_id;
        private int? _bind_score;
        private int? _total_score;

        public camp_info()
        {
        }

        static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call fills the descriptor, and later calls skip straight to the
            // return, so the fields are registered just on that first pass.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(camp_info);
                gs_PBMsgInfo.strMsgName = "camp_info";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                // Fields are registered with leading numbers 1 to 6 in the same order as the
                // properties below, and AddFldInfoFinished is called after the last one.
                CPBFieldInfo stPBFldInfo = new CPBFieldInfo(1, "camp", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(2, "gang_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(3, "gang_title", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(4, "area_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(5, "bind_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(6, "total_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int camp
        {
            get
            {
                // Example: after camp = 3 the backing field holds 3 and this returns 3; on a fresh
                // instance it throws instead of returning 0.
                return this._camp.Value;
            }
            set
            {
                this._camp = value;
            }
        }

        public int gang_id
        {
            get
            {
                return this._gang_id.Value;
            }
            set
            {
                this._gang_id = value;
            }
        }

        public string gang_title
        {
            get
            {
                return this._gang_title;
            }
            set
            {
                this._gang_title = value;
            }
        }

        public int area_id
        {
            get
            {
                return this._area_id.Value;
            }
            set
            {
                this._area_id = value;
            }
        }

        public int bind_score
        {
            get
            {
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
