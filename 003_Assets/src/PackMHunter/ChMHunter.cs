/*
 * ChMHunter is one entry holding an act_item_id, a harm value, a list of MHunterAttackRewardInfo
 * records, a Hashtable killed_reward_equips and a killed_time. It is the element type of
 * B2C_ACT_MONSTER_HUNTER_INFO_GET.ch_mhunters. Its own descriptor links in turn to
 * MHunterAttackRewardInfo's, so the nested descriptors form a chain built on demand. The three int
 * values use nullable backing fields, while the list and the table are stored as plain references.
 */
using System.Collections;
using System.Collections.Generic;
using PBBase;
namespace PackMHunter
{
    public class ChMHunter : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// A null in any of these int? fields means the value was never assigned; the matching
        /// getter throws InvalidOperationException in that case.
        /// </summary>
        private int? _act_item_id;
        private int? _harm;
        private List<MHunterAttackRewardInfo> _attack_reward_infos;
        private Hashtable _killed_reward_equips;
        private int? _killed_time;
        public ChMHunter()
        {
        }
        /// <summary>
        /// Creates and caches the descriptor on first use. Field 3 pulls in
        /// MHunterAttackRewardInfo.GetPBMsgInfo(), and fields 4 and 5 are added after it, so the
        /// numbers stay ascending until AddFldInfoFinished.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMHunter";
                gs_PBMsgInfo.strMsgName = "ChMHunter";
                gs_PBMsgInfo.tpCreateMsg = typeof(ChMHunter);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "act_item_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, "harm", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(3, "attack_reward_infos", true, true, MHunterAttackRewardInfo.GetPBMsgInfo(), typeof(List<MHunterAttackRewardInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // killed_reward_equips is declared as an untyped Hashtable with no nested
                // descriptor, the same way MHunterAttackRewardInfo declares rewards.
                cPBFieldInfo = new CPBFieldInfo(4, "killed_reward_equips", false, true, null, typeof(Hashtable), 12, true, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(5, "killed_time", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int act_item_id
        {
            get
            {
                return (int)this._act_item_id;
            }
            set
            {
                this._act_item_id = new int?(value);
            }
        }
        public int harm
        {
            get
            {
                return (int)this._harm;
            }
            set
            {
                this._harm = new int?(value);
            }
        }
        public List<MHunterAttackRewardInfo> attack_reward_infos
        {
            get
            {
                return this._attack_reward_infos;
            }
            set
            {
                this._attack_reward_infos = value;
            }
        }
        /// <summary>
        /// The getter returns the stored table itself, so changes made through it show up in this
        /// object. It is null until a table is assigned.
        /// </summary>
        public Hashtable killed_reward_equips
        {
            get
            {
                return this._killed_reward_equips;
            }
            set
            {
                this._killed_reward_equips = value;
            }
        }
        public int killed_time
        {
            get
            {
                return (int)this._killed_time;
            }
            set
            {
                this._killed_time = new int?(value);
            }
        }
    }
}
