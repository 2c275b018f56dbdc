/*
 * Describes a message with four fields: a list of per-camp results, one ch_result, a list of
 * equipment rewards and a list of ch_result entries. On the first call, GetPBMsgInfo builds the
 * descriptor. It registers each field with its tag and the descriptor of its element type, closes
 * the descriptor and caches it. The properties only read and write the backing fields.
 */
using System.Collections.Generic;

namespace PackGangBattleNew
{
    public class M2C_NEW_GANG_BATTLE_FINISH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// These fields start as null and nothing here allocates them, so callers must handle a
        /// null list when a field was never filled.
        /// </summary>
        private List<camp_result> _camp_infos;
        private ch_result _ch_info;
        private List<equip_reward> _equips;
        private List<ch_result> _final_score_ranks;

        public M2C_NEW_GANG_BATTLE_FINISH() { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
            gs_PBMsgInfo.strMsgName = "M2C_NEW_GANG_BATTLE_FINISH";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_NEW_GANG_BATTLE_FINISH);
            // Tags 1 to 4 are registered in order. Calling camp_result.GetPBMsgInfo here builds
            // that nested descriptor if it is not cached yet. The three list fields pass true for
            // both flags, while the single ch_info field passes false.
            PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "camp_infos", true, true, camp_result.GetPBMsgInfo(), typeof(List<camp_result>), 0x15, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(2, "ch_info", false, false, ch_result.GetPBMsgInfo(), typeof(ch_result), 0x15, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(3, "equips", true, true, equip_reward.GetPBMsgInfo(), typeof(List<equip_reward>), 0x15, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            // This reuses the same element descriptor as tag 2, but the field is declared as a
            // List so it can hold repeated entries.
            info = new PBBase.CPBFieldInfo(4, "final_score_ranks", true, true, ch_result.GetPBMsgInfo(), typeof(List<ch_result>), 0x15, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        public List<camp_result> camp_infos
        {
            get { return this._camp_infos; }
            set { this._camp_infos = value; }
        }

        public ch_result ch_info
        {
            get { return this._ch_info; }
            set { this._ch_info = value; }
        }

        public List<equip_reward> equips
        {
            get { return this._equips; }
            set { this._equips = value; }
        }

        public List<ch_result> final_score_ranks
        {
            get { return this._final_score_ranks; }
            set { this._final_score_ranks = value; }
        }
    }
}
