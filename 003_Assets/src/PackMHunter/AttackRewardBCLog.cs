/*
 * Holds five values for one entry: three ints, a byte flag and a nickname string. It also
 * describes them to the PBBase message layer through a field table. The scalars live in nullable
 * fields, so reading one that was never set throws InvalidOperationException from Nullable.Value,
 * while nick just returns null. GetPBMsgInfo builds the table once and caches it. The reward list
 * of B2C_ACT_MONSTER_HUNTER_BCLOG_GET embeds this table.
 */
namespace PackMHunter
{
    using JLSGUbWRWlHBPFk832;
    using PBBase;

    public class AttackRewardBCLog : IPBData
    {
        /// <summary>
        /// Shared by every instance and null until the first GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _act_item_id;
        private int? _equip_id;
        private int? _equip_num;
        /// <summary>
        /// The killed flag is a nullable byte rather than a bool, and field 4 registers it as
        /// typeof(byte).
        /// </summary>
        private byte? _is_killed;
        private string _nick;

        public int act_item_id
        {
            get { return this._act_item_id.Value; }
            set { this._act_item_id = value; }
        }

        public int equip_id
        {
            get { return this._equip_id.Value; }
            set { this._equip_id = value; }
        }

        public int equip_num
        {
            get { return this._equip_num.Value; }
            set { this._equip_num = value; }
        }

        public byte is_killed
        {
            get { return this._is_killed.Value; }
            set { this._is_killed = value; }
        }

        public string nick
        {
            get { return this._nick; }
            set { this._nick = value; }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy setup: later calls skip this block and return the same descriptor object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f5fa);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f854);
                gs_PBMsgInfo.tpCreateMsg = typeof(AttackRewardBCLog);
                // Fields are numbered 1 to 5 in the order of the backing fields, and each one
                // pairs a name key with the CLR type of its property.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f62a), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x40fa), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x410e), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1f87a), false, false, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x4a12), false, false, null, typeof(string), 20, false, false));
                // Called once, after the fifth field is added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
