namespace PackLaba
{
    using PBBase;

    /// <summary>
    /// 拉霸免费领取结果
    /// </summary>
    public class M2C_LABA_FREE_REWARD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLaba";
                gs_PBMsgInfo.strMsgName = "M2C_LABA_FREE_REWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_FREE_REWARD);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
