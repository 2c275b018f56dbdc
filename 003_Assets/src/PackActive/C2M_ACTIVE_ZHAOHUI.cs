namespace PackActive
{
    using PBBase;

    /// <summary>
    /// 找回活动奖励
    /// </summary>
    public class C2M_ACTIVE_ZHAOHUI : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private bool? _is_gold;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActive";
                gs_PBMsgInfo.strMsgName = "C2M_ACTIVE_ZHAOHUI";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACTIVE_ZHAOHUI);
                CPBFieldInfo info = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "is_gold", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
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

        public bool is_gold
        {
            get { return this._is_gold.Value; }
            set { this._is_gold = value; }
        }
    }
}
