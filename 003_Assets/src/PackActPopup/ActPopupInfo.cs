namespace PackActPopup
{
    using PBBase;

    /// <summary>
    /// 客户端弹出的活动
    /// </summary>
    public class ActPopupInfo : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _activity_id;
        private int? _order_by;
        private int? _activity_model_id;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActPopup";
                gs_PBMsgInfo.strMsgName = "ActPopupInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(ActPopupInfo);
                CPBFieldInfo info = new CPBFieldInfo(1, "activity_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "activity_model_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int activity_id
        {
            get { return this._activity_id.Value; }
            set { this._activity_id = value; }
        }

        public int order_by
        {
            get { return this._order_by.Value; }
            set { this._order_by = value; }
        }

        public int activity_model_id
        {
            get { return this._activity_model_id.Value; }
            set { this._activity_model_id = value; }
        }
    }
}
