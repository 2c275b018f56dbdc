namespace PackVoucherMall
{
    using PBBase;

    /// <summary>
    /// 领取充值返利结果
    /// </summary>
    public class M2C_VOUCHER_MALL_FANLI_FETCH_REWARD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherMall";
                gs_PBMsgInfo.strMsgName = "M2C_VOUCHER_MALL_FANLI_FETCH_REWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_VOUCHER_MALL_FANLI_FETCH_REWARD);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
