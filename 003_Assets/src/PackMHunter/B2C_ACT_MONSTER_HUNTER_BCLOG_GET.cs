/*
 * Carries an int, a list of AttackRewardBCLog entries and a second int, with a cached field table.
 * It shares its package name key with C2B_ACT_MONSTER_HUNTER_BCLOG_GET, and also both of that
 * class's int field name keys. Field 2 nests AttackRewardBCLog's table, so building this one also
 * builds that one if it is not cached yet.
 */
namespace PackMHunter
{
    using JLSGUbWRWlHBPFk832;
    using PBBase;
    using System.Collections.Generic;

    public class B2C_ACT_MONSTER_HUNTER_BCLOG_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _act_id;
        /// <summary>
        /// Unlike the int fields, the list is a plain reference: when unset it reads back as null
        /// rather than throwing.
        /// </summary>
        private List<AttackRewardBCLog> _reward_bclogs;
        private int? _luptime;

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
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f8d4);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACT_MONSTER_HUNTER_BCLOG_GET);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f754), false, false, null, typeof(int), 12, false, false));
                // Both flags are true and the child table is supplied here.
                // M2C_ACT_MONSTER_HUNTER_ATTACK uses the same pattern for its reward list.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f918), true, true, AttackRewardBCLog.GetPBMsgInfo(), typeof(List<AttackRewardBCLog>), 0x15, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f742), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int luptime
        {
            // .Value throws InvalidOperationException if luptime was never assigned.
            get { return this._luptime.Value; }
            set { this._luptime = value; }
        }

        public List<AttackRewardBCLog> reward_bclogs
        {
            get { return this._reward_bclogs; }
            set { this._reward_bclogs = value; }
        }
    }
}
