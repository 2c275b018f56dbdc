/*
 * Describes a record with a sort_id, a list of ChRewardSpecial entries, a last_updated value and a
 * sum_gold value; it is the element type of the list in M2C_REWARD_SPECIAL_INFO_GET. GetPBMsgInfo
 * registers the four fields in order and caches the descriptor in gs_PBMsgInfo. Each int field is
 * backed by a nullable so that set and unset can be told apart. sort_id and last_updated expose
 * plain ints, while sum_gold exposes the nullable itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using PBBase;

namespace PackRewardSpecial {

    public class RewardSpecialData : PBBase.IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _sort_id;
        private System.Collections.Generic.List<ChRewardSpecial> _rewards;
        /// <summary>
        /// Like _sort_id, this starts unset, and reading last_updated before assignment throws.
        /// </summary>
        private System.Nullable<int> _last_updated;
        /// <summary>
        /// Unlike the other two ints, an unset value here reads as null.
        /// </summary>
        private System.Nullable<int> _sum_gold;

        public RewardSpecialData()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
                gs_PBMsgInfo.strMsgName = "RewardSpecialData";
                gs_PBMsgInfo.tpCreateMsg = typeof(RewardSpecialData);
                PBBase.CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Building this entry calls ChRewardSpecial.GetPBMsgInfo, so that descriptor is
                // created before this one is finished.
                cPBFieldInfo = new CPBFieldInfo(2, "rewards", true, true, ChRewardSpecial.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ChRewardSpecial>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(3, "last_updated", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // This entry differs from the sort_id and last_updated entries only in its fourth
                // argument, which is true instead of false.
                cPBFieldInfo = new CPBFieldInfo(4, "sum_gold", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._sort_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sort_id = new System.Nullable<int>(value);
            }
        }

        public List<ChRewardSpecial> rewards
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._rewards;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._rewards = value;
            }
        }

        public int last_updated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if last_updated was never assigned.
                return this._last_updated.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._last_updated = new System.Nullable<int>(value);
            }
        }

        public System.Nullable<int> sum_gold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._sum_gold;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null returns the field to its unset state.
                this._sum_gold = value;
            }
        }
    }
}
