namespace PackRoulette
{
    using PBBase;

    /// <summary>
    /// 装备转盘
    /// </summary>
    public class C2M_ROULETTE_ZB_DO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _times;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRoulette";
                gs_PBMsgInfo.strMsgName = "C2M_ROULETTE_ZB_DO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROULETTE_ZB_DO);
                CPBFieldInfo info = new CPBFieldInfo(1, "times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int times
        {
            get { return this._times.Value; }
            set { this._times = value; }
        }
    }
}
