/*
 * Describes one record of eleven fields, holding integer, text, byte and unsigned values, and
 * stores one record's data; it is the element type of voucher_toplist in
 * B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET. GetPBMsgInfo lists all eleven fields in number order once
 * and caches the table. Seven value properties throw if read before being set, and the two strings
 * return null. Only oldrank and gang_badge_id take and return int?, so they can be read as null
 * and cleared.
 */
namespace PackOpeActivity
{
    using PBBase;

    public class EggGoldTopMember : IPBData
    {
        /// <summary>
        /// Shared by all records and set on the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private string _nick;
        private int? _prof;
        private string _gang_title;
        private int? _gang_type;
        private int? _level;
        /// <summary>
        /// Unlike the other numeric fields, this one uses byte? and pid uses uint?, and their table
        /// entries give typeof(byte) and typeof(uint) to match.
        /// </summary>
        private byte? _rank;
        private uint? _pid;
        private int? _score;
        private int? _oldrank;
        private int? _gang_badge_id;

        public EggGoldTopMember()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "EggGoldTopMember";
                gs_PBMsgInfo.tpCreateMsg = typeof(EggGoldTopMember);
                // Entries are added in field-number order from 1 to 11. Each name string matches a
                // property name, and each type matches that property's value type.
                CPBFieldInfo item = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, "prof", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, "gang_title", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, "gang_type", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(6, "level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // The rank property is a byte, so its values are limited to 0 through 255.
                item = new CPBFieldInfo(7, "rank", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(8, "pid", false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(9, "score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Fields 10 and 11 set the third argument to true, where fields 1 to 9 set it to
                // false. These two are also the only properties here exposed as int?.
                item = new CPBFieldInfo(10, "oldrank", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(11, "gang_badge_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            get
            {
                // Value on the empty int? throws InvalidOperationException if id was never set,
                // and the same holds for prof, gang_type, level, rank, pid and score.
                return this._id.Value;
            }
            set
            {
                this._id = new int?(value);
            }
        }

        public string nick
        {
            get
            {
                // Returns null until set, since a string needs no nullable wrapper.
                return this._nick;
            }
            set
            {
                this._nick = value;
            }
        }

        public int prof
        {
            get
            {
                return this._prof.Value;
            }
            set
            {
                this._prof = new int?(value);
            }
        }

        public string gang_title
        {
            get
            {
                return this._gang_title;
            }
            set
            {
                this._gang_title = value;
            }
        }

        public int gang_type
        {
            get
            {
                return this._gang_type.Value;
            }
            set
            {
                this._gang_type = new int?(value);
            }
        }

        public int level
        {
            get
            {
                return this._level.Value;
            }
            set
            {
                this._level = new int?(value);
            }
        }

        public byte rank
        {
            get
            {
                return this._rank.Value;
            }
            set
            {
                this._rank = new byte?(value);
            }
        }

        public uint pid
        {
            get
            {
                return this._pid.Value;
            }
            set
            {
                this._pid = new uint?(value);
            }
        }

        public int score
        {
            get
            {
                return this._score.Value;
            }
            set
            {
                this._score = new int?(value);
            }
        }

        public int? oldrank
        {
            get
            {
                // Returns the int? as stored, so null means no value was set or the value was
                // cleared; assigning null here is allowed.
                return this._oldrank;
            }
            set
            {
                this._oldrank = value;
            }
        }

        public int? gang_badge_id
        {
            get
            {
                return this._gang_badge_id;
            }
            set
            {
                this._gang_badge_id = value;
            }
        }
    }
}
