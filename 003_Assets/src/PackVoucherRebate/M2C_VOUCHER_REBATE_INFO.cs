namespace PackVoucherRebate
{
    using PBBase;

    /// <summary>
    /// 充值返元宝信息
    /// </summary>
    public class M2C_VOUCHER_REBATE_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _rebate_gold;
        private int? _has_get;
        private int? _amount_one;
        private int? _amount_two;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherRebate";
                gs_PBMsgInfo.strMsgName = "M2C_VOUCHER_REBATE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_VOUCHER_REBATE_INFO);
                CPBFieldInfo info = new CPBFieldInfo(1, "rebate_gold", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "has_get", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "amount_one", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(4, "amount_two", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int rebate_gold
        {
            get { return this._rebate_gold.Value; }
            set { this._rebate_gold = value; }
        }

        public int has_get
        {
            get { return this._has_get.Value; }
            set { this._has_get = value; }
        }

        public int amount_one
        {
            get { return this._amount_one.Value; }
            set { this._amount_one = value; }
        }

        public int amount_two
        {
            get { return this._amount_two.Value; }
            set { this._amount_two = value; }
        }
    }
}
