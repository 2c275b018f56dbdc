/*
 * Describes a message with two int fields and holds their values; the first GetPBMsgInfo call
 * builds and caches the description, and next_cd_end_time and next_reward_index match fields 1 and
 * 2.
 */
using PBBase;

namespace PackOnlineReward
{
    public class M2C_ONLINE_REWARD_GET_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Same package argument as C2M_ONLINE_REWARD_GET_INFO, which describes no fields
                // of its own.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134610);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134702);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ONLINE_REWARD_GET_INFO);

                CPBFieldInfo fldInfo;
                // Both fields share the type int and the same flags and code, differing only in
                // number and name.
                fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134758), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134794), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _next_cd_end_time;

        public int next_cd_end_time
        {
            get
            {
                // Reading either property before it is set throws InvalidOperationException,
                // because its nullable backing field starts null.
                return _next_cd_end_time.Value;
            }
            set
            {
                _next_cd_end_time = value;
            }
        }

        private int? _next_reward_index;

        public int next_reward_index
        {
            get
            {
                return _next_reward_index.Value;
            }
            set
            {
                _next_reward_index = value;
            }
        }
    }
}
