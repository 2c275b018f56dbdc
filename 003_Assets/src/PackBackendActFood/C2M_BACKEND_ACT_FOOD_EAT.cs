namespace PackBackendActFood
{
    using PBBase;

    /// <summary>
    /// 首充女神道具食用: 开始膜拜
    /// </summary>
    public class C2M_BACKEND_ACT_FOOD_EAT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _order_by;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBackendActFood";
                gs_PBMsgInfo.strMsgName = "C2M_BACKEND_ACT_FOOD_EAT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BACKEND_ACT_FOOD_EAT);
                CPBFieldInfo info = new CPBFieldInfo(1, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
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
    }
}
