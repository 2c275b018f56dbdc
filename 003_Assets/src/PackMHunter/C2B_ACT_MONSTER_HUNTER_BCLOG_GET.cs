/*
 * Carries two nullable ints, act_id and luptime, described by a lazily built table cached in a
 * static field. Either property throws InvalidOperationException if it is read before it is set.
 */
namespace PackMHunter
{
    using JLSGUbWRWlHBPFk832;
    using PBBase;

    public class C2B_ACT_MONSTER_HUNTER_BCLOG_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _luptime;
        private int? _act_id;

        public int act_id
        {
            get { return this._act_id.Value; }
            set { this._act_id = value; }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f5fa);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f890);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACT_MONSTER_HUNTER_BCLOG_GET);
                // Field numbers do not follow the order of the properties. Field 1 uses the name
                // key that B2C_ACT_MONSTER_HUNTER_BCLOG_GET registers as its field 3, and field 2
                // uses the key it registers as field 1.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f742), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f754), false, false, null, typeof(int), 12, false, false));
                // Closes the table after both fields are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int luptime
        {
            get { return this._luptime.Value; }
            set { this._luptime = value; }
        }
    }
}
