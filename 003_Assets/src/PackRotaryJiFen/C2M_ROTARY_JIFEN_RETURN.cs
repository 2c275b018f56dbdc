namespace PackRotaryJiFen
{
    using PBBase;

    /// <summary>
    /// 转盘积分返还
    /// </summary>
    public class C2M_ROTARY_JIFEN_RETURN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _uptime;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "C2M_ROTARY_JIFEN_RETURN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROTARY_JIFEN_RETURN);
                CPBFieldInfo info = new CPBFieldInfo(1, "uptime", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int? uptime
        {
            get { return this._uptime; }
            set { this._uptime = value; }
        }
    }
}
