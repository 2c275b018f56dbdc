namespace PackActPopup
{
    using PBBase;

    /// <summary>
    /// 请求弹出活动列表
    /// </summary>
    public class C2B_ACT_POPUP_MAIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActPopup";
                gs_PBMsgInfo.strMsgName = "C2B_ACT_POPUP_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACT_POPUP_MAIN);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
