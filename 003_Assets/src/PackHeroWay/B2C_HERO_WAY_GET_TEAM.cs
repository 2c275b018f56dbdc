/*
 * Carries a team's details along with its best local rank, global rank, season start and end, and
 * disband score. On its first call GetPBMsgInfo builds a descriptor that maps field numbers 1 to 6
 * to these properties and pulls in the nested team_detail_info descriptor. It caches the result in
 * gs_PBMsgInfo for every later call. The two ranks stay nullable in the public API, while the last
 * three expose plain int and throw if read before being set.
 */
namespace PackHeroWay{
    public class B2C_HERO_WAY_GET_TEAM : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances and null until the first GetPBMsgInfo call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public team_detail_info team
        {
            get { return _team; }
            set { _team = value; }
        }
        private team_detail_info _team;

        //战队的其中最佳排名，0表示没有排名
        public int? local_rank
        {
            get { return _local_rank; }
            set { _local_rank = value; }
        }
        private int? _local_rank;

        //全服排名, = 0表示没有排名
        public int? global_rank
        {
            get { return _global_rank; }
            set { _global_rank = value; }
        }
        private int? _global_rank;



        //赛季开始时间，一般是指某个赛季的开始
        public int saiji_start
        {
            // Unwraps the nullable backing field, so reading saiji_start on an instance where it
            // was never assigned throws InvalidOperationException. saiji_end and jiesan_score
            // behave the same way.
            get { return _saiji_start.Value; }
            set { _saiji_start = value; }
        }
        private int? _saiji_start;


        //赛季结束时间，正好是解散的时候
        public int saiji_end
        {
            get { return _saiji_end.Value; }
            set { _saiji_end = value; }
        }
        private int? _saiji_end;

        //解散得分
        public int jiesan_score
        {
            get { return _jiesan_score.Value; }
            set { _jiesan_score = value; }
        }
        private int? _jiesan_score;



        //客户端调用
        public B2C_HERO_WAY_GET_TEAM() { }

        //static PB method, used to get PBMessage structure infomation
        //服务端调用
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                PBBase.CPBFieldInfo pbFieldInfo = null;
                gs_PBMsgInfo.strPkgName   =  "PackHeroWay";
                gs_PBMsgInfo.strMsgName = "B2C_HERO_WAY_GET_TEAM";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HERO_WAY_GET_TEAM);


                // Calls team_detail_info.GetPBMsgInfo, so the nested descriptor is built, or taken
                // from its cache, before this one is finished. The fourth argument is true for
                // fields 1 to 3 and false for fields 4 to 6.
                pbFieldInfo = new PBBase.CPBFieldInfo(1, "team",    false, true,        team_detail_info.GetPBMsgInfo(),typeof(team_detail_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                pbFieldInfo = new PBBase.CPBFieldInfo(2, "local_rank",   false, true,      null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                pbFieldInfo = new PBBase.CPBFieldInfo(3, "global_rank",   false, true,     null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                pbFieldInfo = new PBBase.CPBFieldInfo(4, "saiji_start",   false, false,     null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                pbFieldInfo = new PBBase.CPBFieldInfo(5, "saiji_end",   false, false,      null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                
                pbFieldInfo = new PBBase.CPBFieldInfo(6, "jiesan_score",   false, false,    null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);


                // Runs once, after all six fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
