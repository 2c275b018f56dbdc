/*
 * Describes one top-list entry as a protobuf-style message: a static schema lists thirty-one
 * numbered fields with their names, CLR types and wire types, and matching properties hold each
 * instance's values. The schema is built on the first call to GetPBMsgInfo and cached in a static
 * field that every instance shares. Five fields (gcid, rank, ch_nick, oldrank, prof) are
 * registered with the fourth constructor argument false. All the others pass true and are exposed
 * as nullable properties, where null means the value was never set.
 */
using System;
using PBBase;

namespace PackToplist
{
	public class ToplistMember : IPBData
	{
        /// <summary>
        /// Leaves every backing field at null, so no value counts as set until its setter runs.
        /// </summary>
        public ToplistMember()
        {
        }

        /// <summary>
        /// Holds the schema for the whole type. It stays null until the first GetPBMsgInfo call and
        /// is then reused for the life of the process.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Returns the same CPBMessageInfo instance on every call. The first call fills it in, and
        /// every later call only returns it.
        /// </summary>
        public static new CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo newCPBFieldInfo;
            // Only the first call passes this check. Without it, each call would build a fresh
            // schema and add every field again.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackToplist";
                gs_PBMsgInfo.strMsgName = "ToplistMember";
                // Stores the runtime type rather than an instance, so the message info carries
                // what it needs to create ToplistMember objects.
                gs_PBMsgInfo.tpCreateMsg = typeof(ToplistMember);

                // Each entry gives the field tag (1 here), its name, two flags, a null, the CLR
                // type and the matching wire type. For example, UInt64 is paired with PBDT_UINT64.
                // Tags run from 1 to 31 in order, and each name matches a property below.
                newCPBFieldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(UInt64), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(2, "rank", false, false, null, typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(3, "ch_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                // gang_id is the first field registered with the fourth argument true. It is
                // exposed as the nullable Int32? property, unlike the four value-type fields
                // registered with false.
                newCPBFieldInfo = new CPBFieldInfo(4, "gang_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(5, "gang_title", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(6, "cpid", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(7, "pet_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(8, "horse_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(9, "kill_force", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(10, "fc", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(11, "level", false, true, null, typeof(Int16), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                // oldrank is registered as Int32, while rank (tag 2) is a Byte on the wire as
                // PBDT_UINT8. The two ranks therefore cover different ranges: rank holds 0 to 255
                // and oldrank holds the full Int32 range.
                newCPBFieldInfo = new CPBFieldInfo(12, "oldrank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(13, "prof", false, false, null, typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(14, "pet_star", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(15, "pet_fc", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(16, "horse_fc", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(17, "gang_type", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(18, "babel_level", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(19, "tollgate_star", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                // fc_up is the only field typed as float, paired with PBDT_FLOAT. Every other
                // numeric field is an integer type.
                newCPBFieldInfo = new CPBFieldInfo(20, "fc_up", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(21, "flower_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(22, "kill_player_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(23, "gang_badge_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(24, "hspeed_exp", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(25, "goddess_fc", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(26, "pet_jieshu", false, true, null, typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(27, "area_name", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(28, "score", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(29, "shenge_id_hm", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(30, "gender", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);
                newCPBFieldInfo = new CPBFieldInfo(31, "fight_capacity", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(newCPBFieldInfo);

                // Called once, after the last AddFldInfo, inside the same first-call block. Any
                // new field must be added above this line with the next free tag (32) to fall
                // inside that sequence.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The property exposes UInt64 rather than UInt64?, but the backing field stays nullable so
        /// an unset value can still be told apart internally.
        /// </summary>
        private UInt64? _gcid = null;

        public UInt64 gcid
        {
            // Reading gcid before it has been set calls Value on an empty Nullable, which throws
            // InvalidOperationException. A new instance must have gcid assigned before it is read.
            get{ return _gcid.Value; }
            set { _gcid = value; }
        }

        private Byte? _rank = null;

        public Byte rank
        {
            // Throws InvalidOperationException if rank has not been set, just as gcid does.
            // Assigning 0 counts as set.
            get{ return _rank.Value; }
            set { _rank = value; }
        }

        /// <summary>
        /// Strings need no Nullable wrapper: null already means unset. For that reason ch_nick
        /// returns null instead of throwing, even though it is registered with false like gcid.
        /// </summary>
        private string _ch_nick = null;

        public string ch_nick
        {
            get{ return _ch_nick; }
            set { _ch_nick = value; }
        }

        private Int32? _gang_id = null;

        /// <summary>
        /// Passes the Nullable straight through, so callers must check HasValue or use a default
        /// (for example gang_id ?? 0) before doing arithmetic.
        /// </summary>
        public Int32? gang_id
        {
            get{ return _gang_id; }
            set { _gang_id = value; }
        }

        private string _gang_title = null;

        public string gang_title
        {
            get{ return _gang_title; }
            set { _gang_title = value; }
        }

        private Int32? _cpid = null;

        public Int32? cpid
        {
            get{ return _cpid; }
            set { _cpid = value; }
        }

        private Int32? _pet_id = null;

        public Int32? pet_id
        {
            get{ return _pet_id; }
            set { _pet_id = value; }
        }

        private Int32? _horse_id = null;

        public Int32? horse_id
        {
            get{ return _horse_id; }
            set { _horse_id = value; }
        }

        private Int32? _kill_force = null;

        public Int32? kill_force
        {
            get{ return _kill_force; }
            set { _kill_force = value; }
        }

        private Int32? _fc = null;

        public Int32? fc
        {
            get{ return _fc; }
            set { _fc = value; }
        }

        private Int16? _level = null;

        /// <summary>
        /// level is the only Int16 field. It matches the PBDT_INT16 wire type given at tag 11.
        /// </summary>
        public Int16? level
        {
            get{ return _level; }
            set { _level = value; }
        }

        private Int32? _oldrank = null;

        /// <summary>
        /// Like gcid and rank, the getter returns Int32 and calls Value, so reading oldrank on a
        /// fresh instance throws InvalidOperationException.
        /// </summary>
        public Int32 oldrank
        {
            get{ return _oldrank.Value; }
            set { _oldrank = value; }
        }

        private Byte? _prof = null;

        public Byte prof
        {
            // prof is the last of the four value-type fields whose getter throws when unset. Every
            // field after it in tag order is exposed as nullable.
            get{ return _prof.Value; }
            set { _prof = value; }
        }

        private Int32? _pet_star = null;

        public Int32? pet_star
        {
            get{ return _pet_star; }
            set { _pet_star = value; }
        }

        private Int32? _pet_fc = null;

        public Int32? pet_fc
        {
            get{ return _pet_fc; }
            set { _pet_fc = value; }
        }

        private Int32? _horse_fc = null;

        public Int32? horse_fc
        {
            get{ return _horse_fc; }
            set { _horse_fc = value; }
        }

        private Int32? _gang_type = null;

        public Int32? gang_type
        {
            get{ return _gang_type; }
            set { _gang_type = value; }
        }

        private Int32? _babel_level = null;

        public Int32? babel_level
        {
            get{ return _babel_level; }
            set { _babel_level = value; }
        }

        private Int32? _tollgate_star = null;

        public Int32? tollgate_star
        {
            get{ return _tollgate_star; }
            set { _tollgate_star = value; }
        }

        private float? _fc_up = null;

        /// <summary>
        /// Returns null when unset. Once set, it returns the float exactly as assigned; nothing
        /// here rounds or range-checks it.
        /// </summary>
        public float? fc_up
        {
            get{ return _fc_up; }
            set { _fc_up = value; }
        }

        private Int32? _flower_num = null;

        public Int32? flower_num
        {
            get{ return _flower_num; }
            set { _flower_num = value; }
        }

        private Int32? _kill_player_num = null;

        public Int32? kill_player_num
        {
            get{ return _kill_player_num; }
            set { _kill_player_num = value; }
        }

        private Int32? _gang_badge_id = null;

        public Int32? gang_badge_id
        {
            get{ return _gang_badge_id; }
            set { _gang_badge_id = value; }
        }

        private Int32? _hspeed_exp = null;

        public Int32? hspeed_exp
        {
            get{ return _hspeed_exp; }
            set { _hspeed_exp = value; }
        }

        private Int32? _goddess_fc = null;

        public Int32? goddess_fc
        {
            get{ return _goddess_fc; }
            set { _goddess_fc = value; }
        }

        private Byte? _pet_jieshu = null;

        /// <summary>
        /// Unlike rank and prof, this Byte is exposed as Byte?, which matches its registration with
        /// true at tag 26. Reading it unset yields null, not an exception.
        /// </summary>
        public Byte? pet_jieshu
        {
            get{ return _pet_jieshu; }
            set { _pet_jieshu = value; }
        }

        private string _area_name = null;

        /// <summary>
        /// area_name, like gang_title, is a string registered with true. Unset, it reads as null,
        /// the same as ch_nick.
        /// </summary>
        public string area_name
        {
            get{ return _area_name; }
            set { _area_name = value; }
        }

        private Int32? _score = null;

        public Int32? score
        {
            get{ return _score; }
            set { _score = value; }
        }

        private Int32? _shenge_id_hm = null;

        public Int32? shenge_id_hm
        {
            get{ return _shenge_id_hm; }
            set { _shenge_id_hm = value; }
        }

        private Int32? _gender = null;

        public Int32? gender
        {
            get{ return _gender; }
            set { _gender = value; }
        }

        private Int32? _fight_capacity = null;

        /// <summary>
        /// fight_capacity is the field with the highest tag, 31. A field added after it needs both
        /// a new registration in GetPBMsgInfo and a backing field with a property here.
        /// </summary>
        public Int32? fight_capacity
        {
            get{ return _fight_capacity; }
            set { _fight_capacity = value; }
        }
	}
}
