/*
 * Defines a request that carries no fields. GetPBMsgInfo builds one cached descriptor with the
 * package name, message name and this type, adds no fields, and calls AddFldInfoFinished right
 * away.
 */
namespace PackVoucherRebate
{
    using PBBase;

    /// <summary>
    /// 领取充值返元宝
    /// </summary>
    public class C2M_VOUCHER_REBATE_GET_AWARD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherRebate";
                gs_PBMsgInfo.strMsgName = "C2M_VOUCHER_REBATE_GET_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_VOUCHER_REBATE_GET_AWARD);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
