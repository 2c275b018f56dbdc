namespace PackShootActivity
{
    using PBBase;

    /// <summary>
    /// 点球活动: 射门 (靶子, 球鞋类型, 距离)
    /// </summary>
    public class C2M_SHOOT_ACTIVITY_BALL_SHOOT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int _id;
        private int _boots_type;
        private int _distance;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShootActivity";
                gs_PBMsgInfo.strMsgName = "C2M_SHOOT_ACTIVITY_BALL_SHOOT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOOT_ACTIVITY_BALL_SHOOT);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "boots_type", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "distance", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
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
    }
}
