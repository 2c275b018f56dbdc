/*
 * Holds one gang member record as nullable fields and describes its wire layout to the PBBase
 * message machinery. GetPBMsgInfo builds a shared CPBMessageInfo on first use. That object names
 * the package and message and records GangMemberData as its message type. It also registers 22
 * field descriptors, each pairing a field number with a name lookup and a CLR type. The properties
 * read and write the matching backing fields, where null stands for a field that holds no value.
 * The descriptor table is static and shared by all instances, while field values live per
 * instance.
 */
using PBBase;
using StringDecryptor = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ;

namespace PackGang
{
    public class GangMemberData : IPBData
    {
        /// <summary>
        /// Cached descriptor shared by every instance; stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Backing fields are nullable value types or strings, so an absent value stays distinct
        /// from a real zero or empty string.
        /// </summary>
        private int? _id;
        private uint? _player_id;
        private string _nick;
        private byte? _gender;
        private ushort? _level;
        private byte? _prof;
        private int? _contribute;
        private long? _top_fight_capacity;
        private int? _total_donate_equip_num;
        private int? _total_donate_gold_num;
        private int? _today_donate_gold_num;
        private int? _last_donate_gold_time;
        private int? _gang_id;
        private byte? _gang_job;
        private int? _quit_time;
        private int? _logout_time;
        private byte? _is_online;
        private ulong? _gcid;
        private byte? _vip;
        private string _unique_key;
        private int? _head_id;
        private int? _head_frame_id;

        /// <summary>
        /// Leaves every backing field null, so a new record starts with no values set.
        /// </summary>
        public GangMemberData()
        {
        }

        /// <summary>
        /// Returns the descriptor for this message type, building and caching it on the first call.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Once the cache is set, it is returned as is, so later calls neither rebuild the
            // table nor add the same fields a second time.
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }

            // tpCreateMsg records this class as the type tied to the descriptor, so code holding
            // only the descriptor still knows which class the message maps to.
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = StringDecryptor.AiVF0Wc6T(81232);
            gs_PBMsgInfo.strMsgName = StringDecryptor.AiVF0Wc6T(81322);
            gs_PBMsgInfo.tpCreateMsg = typeof(GangMemberData);

            // Each descriptor takes the field number first, then a name from
            // StringDecryptor.AiVF0Wc6T, then the CLR type followed by a numeric code. Across this
            // table each CLR type always pairs with the same code: int 12, long 13, byte 14,
            // ushort 15, uint 16, ulong 19, string 20.
            CPBFieldInfo cPBFieldInfo;
            // Field 1 is the only entry whose fourth constructor argument is false; every other
            // field passes true there.
            cPBFieldInfo = new CPBFieldInfo(1, StringDecryptor.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // Field numbers are not contiguous, since 3, 8, 9, 17 and 18 are skipped, so each
            // number must be kept as written rather than derived from position. For example, the
            // nick entry is number 4 although it is the third one added.
            cPBFieldInfo = new CPBFieldInfo(2, StringDecryptor.AiVF0Wc6T(37200), false, true, null, typeof(uint), 16, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(4, StringDecryptor.AiVF0Wc6T(18962), false, true, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(5, StringDecryptor.AiVF0Wc6T(19036), false, true, null, typeof(byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(6, StringDecryptor.AiVF0Wc6T(13566), false, true, null, typeof(ushort), 15, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(7, StringDecryptor.AiVF0Wc6T(22938), false, true, null, typeof(byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(10, StringDecryptor.AiVF0Wc6T(37108), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(11, StringDecryptor.AiVF0Wc6T(37018), false, true, null, typeof(long), 13, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(12, StringDecryptor.AiVF0Wc6T(81354), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(13, StringDecryptor.AiVF0Wc6T(81402), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(14, StringDecryptor.AiVF0Wc6T(81448), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(15, StringDecryptor.AiVF0Wc6T(81494), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(16, StringDecryptor.AiVF0Wc6T(18756), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(19, StringDecryptor.AiVF0Wc6T(18900), false, true, null, typeof(byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(20, StringDecryptor.AiVF0Wc6T(81540), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(21, StringDecryptor.AiVF0Wc6T(81562), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(22, StringDecryptor.AiVF0Wc6T(40786), false, true, null, typeof(byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // gcid is the single ulong entry, registered with code 19, matching its ulong? backing
            // field and property.
            cPBFieldInfo = new CPBFieldInfo(23, StringDecryptor.AiVF0Wc6T(22122), false, true, null, typeof(ulong), 19, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(24, StringDecryptor.AiVF0Wc6T(14076), false, true, null, typeof(byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(25, StringDecryptor.AiVF0Wc6T(22198), false, true, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(26, StringDecryptor.AiVF0Wc6T(19416), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(27, StringDecryptor.AiVF0Wc6T(37534), false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // Called once after the last AddFldInfo; a new field has to be registered above this
            // line to be part of the finished table.
            gs_PBMsgInfo.AddFldInfoFinished();

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Unlike the other properties, id exposes a plain int. Reading it before it is set throws
        /// InvalidOperationException from Nullable.Value, while the setter always stores a value.
        /// </summary>
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        /// <summary>
        /// Returns null when player_id was never set; the remaining properties follow the same
        /// pass-through pattern for their own fields.
        /// </summary>
        public uint? player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        /// <summary>
        /// nick and unique_key are reference types, so null there also marks the unset state, and
        /// an empty string counts as a set value.
        /// </summary>
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }

        public byte? gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        public ushort? level
        {
            get { return _level; }
            set { _level = value; }
        }

        public byte? prof
        {
            get { return _prof; }
            set { _prof = value; }
        }

        public int? contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }

        public long? top_fight_capacity
        {
            get { return _top_fight_capacity; }
            set { _top_fight_capacity = value; }
        }

        public int? total_donate_equip_num
        {
            get { return _total_donate_equip_num; }
            set { _total_donate_equip_num = value; }
        }

        public int? total_donate_gold_num
        {
            get { return _total_donate_gold_num; }
            set { _total_donate_gold_num = value; }
        }

        public int? today_donate_gold_num
        {
            get { return _today_donate_gold_num; }
            set { _today_donate_gold_num = value; }
        }

        public int? last_donate_gold_time
        {
            get { return _last_donate_gold_time; }
            set { _last_donate_gold_time = value; }
        }

        public int? gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        public byte? gang_job
        {
            get { return _gang_job; }
            set { _gang_job = value; }
        }

        public int? quit_time
        {
            get { return _quit_time; }
            set { _quit_time = value; }
        }

        public int? logout_time
        {
            get { return _logout_time; }
            set { _logout_time = value; }
        }

        /// <summary>
        /// is_online is stored as a byte rather than a bool, in line with its byte descriptor
        /// entry.
        /// </summary>
        public byte? is_online
        {
            get { return _is_online; }
            set { _is_online = value; }
        }

        public ulong? gcid
        {
            get { return _gcid; }
            set { _gcid = value; }
        }

        public byte? vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        public string unique_key
        {
            get { return _unique_key; }
            set { _unique_key = value; }
        }

        public int? head_id
        {
            get { return _head_id; }
            set { _head_id = value; }
        }

        /// <summary>
        /// head_frame_id maps to field 27, the highest number registered in GetPBMsgInfo.
        /// </summary>
        public int? head_frame_id
        {
            get { return _head_frame_id; }
            set { _head_frame_id = value; }
        }
    }
}
