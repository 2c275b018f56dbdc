/*
 * MHunterAttackRewardInfo pairs an int attack_time with a Hashtable of rewards and is the element
 * type of ChMHunter.attack_reward_infos. GetPBMsgInfo supplies its descriptor, which ChMHunter's
 * descriptor embeds as field 3.
 */
using System.Collections;
using PBBase;
namespace PackMHunter
{
    public class MHunterAttackRewardInfo : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _attack_time;
        private Hashtable _rewards;
        public MHunterAttackRewardInfo()
        {
        }
        /// <summary>
        /// On the first call only, registers attack_time as field 1 and rewards as field 2, then
        /// returns the cached descriptor from then on.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMHunter";
                gs_PBMsgInfo.strMsgName = "MHunterAttackRewardInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(MHunterAttackRewardInfo);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "attack_time", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, "rewards", false, true, null, typeof(Hashtable), 12, true, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int attack_time
        {
            get
            {
                // Reading attack_time before it is set throws InvalidOperationException, whereas
                // reading rewards before it is set simply returns null.
                return (int)this._attack_time;
            }
            set
            {
                this._attack_time = new int?(value);
            }
        }
        public Hashtable rewards
        {
            get
            {
                return this._rewards;
            }
            set
            {
                this._rewards = value;
            }
        }
    }
}
