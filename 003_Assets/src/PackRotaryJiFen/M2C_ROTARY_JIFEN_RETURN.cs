namespace PackRotaryJiFen
{
    using PBBase;
    using System.Collections;

    /// <summary>
    /// 转盘积分返还
    /// </summary>
    public class M2C_ROTARY_JIFEN_RETURN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _jifen_return;
        private Hashtable _jifen_return_conf;
        private int? _return_percent;
        private int? _voucher_today;
        private int? _jifen_yesterday;
        private int? _uptime;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "M2C_ROTARY_JIFEN_RETURN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROTARY_JIFEN_RETURN);
                CPBFieldInfo info = new CPBFieldInfo(1, "jifen_return", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "jifen_return_conf", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "return_percent", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(4, "voucher_today", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(5, "jifen_yesterday", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(6, "uptime", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int jifen_return
        {
            get { return this._jifen_return.Value; }
            set { this._jifen_return = value; }
        }

        public Hashtable jifen_return_conf
        {
            get { return this._jifen_return_conf; }
            set { this._jifen_return_conf = value; }
        }

        public int return_percent
        {
            get { return this._return_percent.Value; }
            set { this._return_percent = value; }
        }

        public int voucher_today
        {
            get { return this._voucher_today.Value; }
            set { this._voucher_today = value; }
        }

        public int jifen_yesterday
        {
            get { return this._jifen_yesterday.Value; }
            set { this._jifen_yesterday = value; }
        }

        public int? uptime
        {
            get { return this._uptime; }
            set { this._uptime = value; }
        }
    }
}
