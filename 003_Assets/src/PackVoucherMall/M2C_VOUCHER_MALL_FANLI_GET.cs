namespace PackVoucherMall
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 充值返利信息
    /// </summary>
    public class M2C_VOUCHER_MALL_FANLI_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _start_time;
        private int? _expire_day;
        private List<int> _status;
        private int? _used_gold;
        private int? _cond_gold;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherMall";
                gs_PBMsgInfo.strMsgName = "M2C_VOUCHER_MALL_FANLI_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_VOUCHER_MALL_FANLI_GET);
                CPBFieldInfo info = new CPBFieldInfo(1, "start_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "expire_day", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "status", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(4, "used_gold", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(5, "cond_gold", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int start_time
        {
            get { return this._start_time.Value; }
            set { this._start_time = value; }
        }

        public int expire_day
        {
            get { return this._expire_day.Value; }
            set { this._expire_day = value; }
        }

        public List<int> status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        public int used_gold
        {
            get { return this._used_gold.Value; }
            set { this._used_gold = value; }
        }

        public int cond_gold
        {
            get { return this._cond_gold.Value; }
            set { this._cond_gold = value; }
        }
    }
}
