using System.Collections.Generic;

namespace PackShootActivity
{
    using PBBase;

    /// <summary>
    /// 点球活动: 结束时间和靶子
    /// </summary>
    public class M2C_SHOOT_ACTIVITY_BALL_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int _end_time;
        private List<penalty_target> _targets;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShootActivity";
                gs_PBMsgInfo.strMsgName = "M2C_SHOOT_ACTIVITY_BALL_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOOT_ACTIVITY_BALL_INFO);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "end_time", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "targets", true, true, penalty_target.GetPBMsgInfo(), typeof(List<penalty_target>), (int)PBMSG_DATATYPE.PBDT_MESSAGE));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        public List<penalty_target> targets
        {
            get { return _targets; }
            set { _targets = value; }
        }
    }
}
