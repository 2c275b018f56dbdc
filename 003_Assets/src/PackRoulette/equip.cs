namespace PackRoulette
{
    using PBBase;

    /// <summary>
    /// 转盘转出的装备
    /// </summary>
    public class equip : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private int? _equip_id;
        private int? _equip_num;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRoulette";
                gs_PBMsgInfo.strMsgName = "equip";
                gs_PBMsgInfo.tpCreateMsg = typeof(equip);
                CPBFieldInfo info = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            get { return this._id.Value; }
            set { this._id = value; }
        }

        public int equip_id
        {
            get { return this._equip_id.Value; }
            set { this._equip_id = value; }
        }

        public int equip_num
        {
            get { return this._equip_num.Value; }
            set { this._equip_num = value; }
        }
    }
}
