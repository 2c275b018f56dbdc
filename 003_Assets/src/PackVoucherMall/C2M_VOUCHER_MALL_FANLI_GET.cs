namespace PackVoucherMall
{
    using PBBase;

    /// <summary>
    /// 请求充值返利信息
    /// </summary>
    public class C2M_VOUCHER_MALL_FANLI_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherMall";
                gs_PBMsgInfo.strMsgName = "C2M_VOUCHER_MALL_FANLI_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_VOUCHER_MALL_FANLI_GET);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
