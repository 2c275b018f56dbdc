namespace PackActPopup
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 弹出活动列表
    /// </summary>
    public class B2C_ACT_POPUP_MAIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<ActPopupInfo> _acts;
        private int? _begin_time;
        private int? _end_time;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActPopup";
                gs_PBMsgInfo.strMsgName = "B2C_ACT_POPUP_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACT_POPUP_MAIN);
                CPBFieldInfo info = new CPBFieldInfo(1, "acts", true, true, ActPopupInfo.GetPBMsgInfo(), typeof(List<ActPopupInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "begin_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<ActPopupInfo> acts
        {
            get { return this._acts; }
            set { this._acts = value; }
        }

        public int begin_time
        {
            get { return this._begin_time.Value; }
            set { this._begin_time = value; }
        }

        public int end_time
        {
            get { return this._end_time.Value; }
            set { this._end_time = value; }
        }
    }
}
