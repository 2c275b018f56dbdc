namespace PackShootActivity
{
    using PBBase;

    /// <summary>
    /// 点球活动: 射门结果, 和下一轮的靶子 (同 M2C_SHOOT_ACTIVITY_SHOOT)
    /// </summary>
    public class M2C_SHOOT_ACTIVITY_BALL_SHOOT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int _id;
        private int _boots_type;
        private int _distance;
        private bool _is_hit;
        private M2C_SHOOT_ACTIVITY_BALL_INFO _next_shoot;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShootActivity";
                gs_PBMsgInfo.strMsgName = "M2C_SHOOT_ACTIVITY_BALL_SHOOT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOOT_ACTIVITY_BALL_SHOOT);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "boots_type", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "distance", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "is_hit", false, false, null, typeof(bool), (int)PBMSG_DATATYPE.PBDT_BOOL));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "next_shoot", false, true, M2C_SHOOT_ACTIVITY_BALL_INFO.GetPBMsgInfo(), typeof(M2C_SHOOT_ACTIVITY_BALL_INFO), (int)PBMSG_DATATYPE.PBDT_MESSAGE));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int boots_type
        {
            get { return _boots_type; }
            set { _boots_type = value; }
        }

        public int distance
        {
            get { return _distance; }
            set { _distance = value; }
        }

        public bool is_hit
        {
            get { return _is_hit; }
            set { _is_hit = value; }
        }

        public M2C_SHOOT_ACTIVITY_BALL_INFO next_shoot
        {
            get { return _next_shoot; }
            set { _next_shoot = value; }
        }
    }
}
