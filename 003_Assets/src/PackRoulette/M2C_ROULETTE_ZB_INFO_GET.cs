namespace PackRoulette
{
    using PBBase;
    using System.Collections;

    /// <summary>
    /// 装备转盘信息
    /// </summary>
    public class M2C_ROULETTE_ZB_INFO_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _base_id;
        private int? _end_time;
        private Hashtable _id_2_num;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRoulette";
                gs_PBMsgInfo.strMsgName = "M2C_ROULETTE_ZB_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROULETTE_ZB_INFO_GET);
                CPBFieldInfo info = new CPBFieldInfo(1, "base_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "id_2_num", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int base_id
        {
            get { return this._base_id.Value; }
            set { this._base_id = value; }
        }

        public int end_time
        {
            get { return this._end_time.Value; }
            set { this._end_time = value; }
        }

        public Hashtable id_2_num
        {
            get { return this._id_2_num; }
            set { this._id_2_num = value; }
        }
    }
}
