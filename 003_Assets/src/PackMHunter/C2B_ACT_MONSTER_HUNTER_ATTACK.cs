/*
 * Defines a PackMHunter message with two int fields, act_item_id and attack_times. GetPBMsgInfo
 * exposes a lazily built descriptor that registers them as fields 1 and 2 with identical settings.
 */
using PBBase;
namespace PackMHunter
{
    public class C2B_ACT_MONSTER_HUNTER_ATTACK : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Null means the value has not been assigned yet; each setter wraps the incoming int.
        /// </summary>
        private int? _act_item_id;
        private int? _attack_times;
        public C2B_ACT_MONSTER_HUNTER_ATTACK()
        {
        }
        /// <summary>
        /// Creates the descriptor once, adds both fields in number order, and closes it with
        /// AddFldInfoFinished. Later calls return it unchanged.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMHunter";
                gs_PBMsgInfo.strMsgName = "C2B_ACT_MONSTER_HUNTER_ATTACK";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACT_MONSTER_HUNTER_ATTACK);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "act_item_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, "attack_times", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int act_item_id
        {
            get
            {
                // Both getters cast a nullable field, so reading either property before setting it
                // throws InvalidOperationException.
                return (int)this._act_item_id;
            }
            set
            {
                this._act_item_id = new int?(value);
            }
        }
        public int attack_times
        {
            get
            {
                return (int)this._attack_times;
            }
            set
            {
                this._attack_times = new int?(value);
            }
        }
    }
}
