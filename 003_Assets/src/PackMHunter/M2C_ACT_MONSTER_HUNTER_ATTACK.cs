/*
 * Carries an item id, a list of MHunterAttackRewardInfo entries, one nested ChMHunter message and
 * two counters, all described by one cached table. Building the table first calls
 * MHunterAttackRewardInfo.GetPBMsgInfo and ChMHunter.GetPBMsgInfo, so their tables exist before
 * this one closes. The nullable int fields throw InvalidOperationException when read unset, while
 * the list and ch_mhunter read back as null.
 */
namespace PackMHunter
{
    using JLSGUbWRWlHBPFk832;
    using PBBase;
    using System.Collections.Generic;

    public class M2C_ACT_MONSTER_HUNTER_ATTACK : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _act_item_id;
        private List<MHunterAttackRewardInfo> _attack_reward_infos;
        /// <summary>
        /// A single nested message rather than a list.
        /// </summary>
        private ChMHunter _ch_mhunter;
        private int? _luptime;
        private int? _attack_times;

        public int act_item_id
        {
            get { return this._act_item_id.Value; }
            set { this._act_item_id = value; }
        }

        public List<MHunterAttackRewardInfo> attack_reward_infos
        {
            get { return this._attack_reward_infos; }
            set { this._attack_reward_infos = value; }
        }

        public int attack_times
        {
            // Throws InvalidOperationException if attack_times was never assigned.
            get { return this._attack_times.Value; }
            set { this._attack_times = value; }
        }

        public ChMHunter ch_mhunter
        {
            get { return this._ch_mhunter; }
            set { this._ch_mhunter = value; }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f5fa);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f7fe);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ACT_MONSTER_HUNTER_ATTACK);
                // Field 1 reuses the name key of AttackRewardBCLog's field 1.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f62a), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f644), true, true, MHunterAttackRewardInfo.GetPBMsgInfo(), typeof(List<MHunterAttackRewardInfo>), 0x15, false, false));
                // Like field 2, this field passes a child table, but both flags are false. In this
                // table, those flags are the only difference between the single ChMHunter field
                // and the repeated reward list.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f83c), false, false, ChMHunter.GetPBMsgInfo(), typeof(ChMHunter), 0x15, false, false));
                // Field 4 shares its name key with field 3 of B2C_ACT_MONSTER_HUNTER_BCLOG_GET and
                // field 1 of C2B_ACT_MONSTER_HUNTER_BCLOG_GET.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f742), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x13ca8), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int luptime
        {
            // Throws InvalidOperationException if luptime was never assigned.
            get { return this._luptime.Value; }
            set { this._luptime = value; }
        }
    }
}
