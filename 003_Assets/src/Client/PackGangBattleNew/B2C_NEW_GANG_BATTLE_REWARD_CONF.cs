/*
 * Declares a message that carries a one-byte version plus three lists of rank_reward_conf entries,
 * and builds its PBBase descriptor. GetPBMsgInfo registers four fields in tag order, 1 to 4, then
 * calls AddFldInfoFinished and caches the result for every later call. The properties read and
 * write the backing fields directly, with no copying or validation.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGangBattleNew
{
    //接收消息
    public class B2C_NEW_GANG_BATTLE_REWARD_CONF : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Held as a Nullable so that an unset version can be told apart from zero. The ver
        /// property reads .Value, which throws InvalidOperationException until a value has been
        /// assigned.
        /// </summary>
        private System.Nullable<byte> _ver;
        private System.Collections.Generic.List<rank_reward_conf> _ch_rank_rewards;
        private System.Collections.Generic.List<rank_reward_conf> _gang_rank_rewards;
        private System.Collections.Generic.List<rank_reward_conf> _saiji_pk_rank_reward;
        public B2C_NEW_GANG_BATTLE_REWARD_CONF()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_REWARD_CONF);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_REWARD_CONF";

                PBBase.CPBFieldInfo tpFldInfo;

                // Tag 1 is a scalar uint8, so no nested descriptor is needed and null is passed in
                // its place.
                tpFldInfo = new PBBase.CPBFieldInfo(1, "ver", false, false, null, typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(tpFldInfo);

                // Tags 2 to 4 share one layout: a List of rank_reward_conf, flagged true,true
                // where single-value fields pass false,false. All three reuse the same cached
                // rank_reward_conf descriptor.
                tpFldInfo = new PBBase.CPBFieldInfo(2, "ch_rank_rewards", true, true, rank_reward_conf.GetPBMsgInfo(), typeof(System.Collections.Generic.List<rank_reward_conf>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tpFldInfo);

                tpFldInfo = new PBBase.CPBFieldInfo(3, "gang_rank_rewards", true, true, rank_reward_conf.GetPBMsgInfo(), typeof(System.Collections.Generic.List<rank_reward_conf>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tpFldInfo);

                tpFldInfo = new PBBase.CPBFieldInfo(4, "saiji_pk_rank_reward", true, true, rank_reward_conf.GetPBMsgInfo(), typeof(System.Collections.Generic.List<rank_reward_conf>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tpFldInfo);

                // Called only after the last AddFldInfo, and only once, since the null check above
                // skips the whole block on later calls.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo tpMsgInfo = gs_PBMsgInfo;
            return tpMsgInfo;
        }

        public byte ver
        {
            get
            {
                return this._ver.Value;
            }
            set
            {
                this._ver = new System.Nullable<byte>(value);
            }
        }

        /// <summary>
        /// The list properties return the stored reference itself, so an unset list reads as null
        /// and callers edit the same list the message holds.
        /// </summary>
        public System.Collections.Generic.List<rank_reward_conf> ch_rank_rewards
        {
            get
            {
                return this._ch_rank_rewards;
            }
            set
            {
                this._ch_rank_rewards = value;
            }
        }

        public System.Collections.Generic.List<rank_reward_conf> gang_rank_rewards
        {
            get
            {
                return this._gang_rank_rewards;
            }
            set
            {
                this._gang_rank_rewards = value;
            }
        }

        public System.Collections.Generic.List<rank_reward_conf> saiji_pk_rank_reward
        {
            get
            {
                return this._saiji_pk_rank_reward;
            }
            set
            {
                this._saiji_pk_rank_reward = value;
            }
        }
    }
}
