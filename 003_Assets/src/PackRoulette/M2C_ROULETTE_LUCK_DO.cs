namespace PackRoulette
{
    using PBBase;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// 幸运转盘结果
    /// </summary>
    public class M2C_ROULETTE_LUCK_DO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _times;
        private List<equip> _equips;
        private Hashtable _id_2_num;
        private int? _total_times;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRoulette";
                gs_PBMsgInfo.strMsgName = "M2C_ROULETTE_LUCK_DO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROULETTE_LUCK_DO);
                CPBFieldInfo info = new CPBFieldInfo(1, "times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "equips", true, true, equip.GetPBMsgInfo(), typeof(List<equip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "id_2_num", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(4, "total_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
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

        public List<equip> equips
        {
            get { return this._equips; }
            set { this._equips = value; }
        }

        public Hashtable id_2_num
        {
            get { return this._id_2_num; }
            set { this._id_2_num = value; }
        }

        public int total_times
        {
            get { return this._total_times.Value; }
            set { this._total_times = value; }
        }
    }
}
