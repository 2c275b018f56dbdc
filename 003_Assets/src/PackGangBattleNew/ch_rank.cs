/*
 * Holds one ranking row: an unsigned 64-bit gcid, a nick string, and rank, total_score and
 * stream_score as ints. GetPBMsgInfo builds its field descriptor on the first call and keeps it in
 * a static field for later calls, while the properties wrap nullable backing fields.
 */
using PBBase;

namespace PackGangBattleNew
{
    public class ch_rank : IPBData
    {
        private ulong? _gcid;
        private string _nick;
        private int? _rank;
        private int? _total_score;
        private int? _stream_score;

        public ch_rank()
        {
        }

        static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ch_rank);
                gs_PBMsgInfo.strMsgName = "ch_rank";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                // gcid is the only field here registered with typeof(ulong). The other entries
                // follow with numbers 2 to 5 in property order before AddFldInfoFinished closes
                // the list.
                CPBFieldInfo stPBFldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(3, "rank", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(4, "total_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(5, "stream_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ulong gcid
        {
            get
            {
                // A gcid that was never set throws InvalidOperationException here. Once set, any
                // value in the full ulong range, up to 18446744073709551615, comes back unchanged.
                return this._gcid.Value;
            }
            set
            {
                this._gcid = value;
            }
        }

        public string nick
        {
            get
            {
                // nick has no nullable wrapper, so an unset name reads back as null rather than
                // throwing.
                return this._nick;
            }
            set
            {
                this._nick = value;
            }
        }

        public int rank
        {
            get
            {
                // rank, total_score and stream_score follow the same pattern: each must be
                // assigned before it is read.
                return this._rank.Value;
            }
            set
            {
                this._rank = value;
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

        public int stream_score
        {
            get
            {
                return this._stream_score.Value;
            }
            set
            {
                this._stream_score = value;
            }
        }
    }
}
