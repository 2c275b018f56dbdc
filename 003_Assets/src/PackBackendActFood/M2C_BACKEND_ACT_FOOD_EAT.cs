namespace PackBackendActFood
{
    using PBBase;

    /// <summary>
    /// 首充女神道具食用: 膜拜结果
    /// </summary>
    public class M2C_BACKEND_ACT_FOOD_EAT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _order_by;
        private int? _equip_id;
        private int? _equip_num;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBackendActFood";
                gs_PBMsgInfo.strMsgName = "M2C_BACKEND_ACT_FOOD_EAT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BACKEND_ACT_FOOD_EAT);
                CPBFieldInfo info = new CPBFieldInfo(1, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int order_by
        {
            get { return this._order_by.Value; }
            set { this._order_by = value; }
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
