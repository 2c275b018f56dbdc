/*
 * Holds one character's slave-related record as a message in package PackSlave, and supplies the
 * schema used to map it. On its first call, GetPBMsgInfo builds a single static descriptor with 25
 * numbered fields. Each field names a property of this class, its CLR type and a data type code,
 * and later calls return the same object. Five fields nest other message descriptors, so building
 * this descriptor also builds theirs. The properties pass straight through to private backing
 * fields: a null nullable value means unset, and the four lists start empty.
 */
namespace PackSlave
{
    public class CharacterSlave : PBBase.IPBData
    {

        /// <summary>
        /// Does no setup of its own. The list fields are filled by their initializers, and every
        /// other field starts null.
        /// </summary>
        public CharacterSlave()
        {
        }

        /// <summary>
        /// Shared by all instances. It stays null until the first GetPBMsgInfo call and is never
        /// replaced after that.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call creates the descriptor and registers fields, so every later
            // caller gets the same field table.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackSlave";
                gs_PBMsgInfo.strMsgName = @"CharacterSlave";
                gs_PBMsgInfo.tpCreateMsg = typeof(CharacterSlave);
                // Each CPBFieldInfo takes the field number, the name, two flags, a nested
                // descriptor or null, the property type, a data type code and two trailing flags,
                // which are false for every field here. Numbers run 1 through 25 in registration
                // order, and each name string matches a property below. The second flag is false
                // only for this field.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"character_id",
                    false, false, null, typeof(long),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false));
                // Each property type is paired with a matching code: long with PBDT_INT64, uint
                // with PBDT_UINT32, byte with PBDT_UINT8, int with PBDT_INT32. Changing a
                // property's type therefore means changing both arguments together.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, @"player_id",
                    false, true, null, typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, @"nick",
                    false, true, null, typeof(string),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, @"slave_exp",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, @"slave_type",
                    false, true, null, typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, @"slave_type_expire",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(7, @"bianchi_expire",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(8, @"taohao_expire",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(9, @"master_cid",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(10, @"master_nick",
                    false, true, null, typeof(string),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                // A single nested message. The descriptor argument comes from
                // SlaveCounterInfos.GetPBMsgInfo, and the type is the message class itself, not a
                // list.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(11, @"counters",
                    false, true, SlaveCounterInfos.GetPBMsgInfo(), typeof(SlaveCounterInfos),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                // Fields 12 through 15 are the only ones with the first flag true. Each uses a
                // List of a nested message as its type, passes its element type's descriptor, and
                // uses PBDT_MESSAGE as the data type.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(12, @"arr_loser",
                    true, true, SlaveLoser.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<SlaveLoser>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(13, @"arr_enemy",
                    true, true, SalveEnemy.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<SalveEnemy>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(14, @"arr_slave",
                    true, true, Slave.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<Slave>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(15, @"msg_list",
                    true, true, MsgList.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<MsgList>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                // Fields 16 through 25 go back to scalars, with a null nested descriptor and the
                // first flag false.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(16, @"safe_expire",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(17, @"master_gender",
                    false, true, null, typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(18, @"master_prof",
                    false, true, null, typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(19, @"master_fight_capacity",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(20, @"last_devote_exp_time",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(21, @"is_display_texiao",
                    false, true, null, typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(22, @"master_wuqi_eid",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(23, @"master_yifu_avatar_eid",
                    false, true, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(24, @"master_qihun_wuqi",
                    false, true, null, typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(25, @"master_qihun_yifu",
                    false, true, null, typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));
                // Registration ends with this call, so new fields belong above it. The next unused
                // field number is 26.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The only property whose getter does not return a nullable. It reads .Value of a
        /// Nullable&lt;long&gt;, so reading it before any assignment or decode sets it throws
        /// InvalidOperationException. The setter takes a plain long, which converts implicitly.
        /// </summary>
        public long character_id
        {
            get
            {
                return _character_id.Value;
            }
            set
            {
                _character_id = value;
            }
        }

        /// <summary>
        /// Like the other scalar properties below, this one exposes its nullable backing field
        /// directly. A null means the value was never set, so callers should check HasValue before
        /// use.
        /// </summary>
        public uint? player_id
        {
            get
            {
                return _player_id;
            }
            set
            {
                _player_id = value;
            }
        }

        /// <summary>
        /// A string is a reference type, so null here also means unset. No empty-string default is
        /// supplied.
        /// </summary>
        public string nick
        {
            get
            {
                return _nick;
            }
            set
            {
                _nick = value;
            }
        }

        /// <summary>
        /// Returns null rather than 0 when unset, so arithmetic on it needs GetValueOrDefault or a
        /// null check first.
        /// </summary>
        public int? slave_exp
        {
            get
            {
                return _slave_exp;
            }
            set
            {
                _slave_exp = value;
            }
        }

        public byte? slave_type
        {
            get
            {
                return _slave_type;
            }
            set
            {
                _slave_type = value;
            }
        }

        public int? slave_type_expire
        {
            get
            {
                return _slave_type_expire;
            }
            set
            {
                _slave_type_expire = value;
            }
        }

        public int? bianchi_expire
        {
            get
            {
                return _bianchi_expire;
            }
            set
            {
                _bianchi_expire = value;
            }
        }

        public int? taohao_expire
        {
            get
            {
                return _taohao_expire;
            }
            set
            {
                _taohao_expire = value;
            }
        }

        public int? master_cid
        {
            get
            {
                return _master_cid;
            }
            set
            {
                _master_cid = value;
            }
        }

        public string master_nick
        {
            get
            {
                return _master_nick;
            }
            set
            {
                _master_nick = value;
            }
        }

        /// <summary>
        /// Null until assigned. Unlike the lists, no instance of this nested message is created up
        /// front.
        /// </summary>
        public SlaveCounterInfos counters
        {
            get
            {
                return _counters;
            }
            set
            {
                _counters = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole list and accepts null, which would drop the empty-list
        /// default set by the field initializer.
        /// </summary>
        public global::System.Collections.Generic.List<SlaveLoser> arr_loser
        {
            get
            {
                return _arr_loser;
            }
            set
            {
                _arr_loser = value;
            }
        }

        /// <summary>
        /// The element type SalveEnemy is used as spelled. It must match the type registered for
        /// field 13.
        /// </summary>
        public global::System.Collections.Generic.List<SalveEnemy> arr_enemy
        {
            get
            {
                return _arr_enemy;
            }
            set
            {
                _arr_enemy = value;
            }
        }

        public global::System.Collections.Generic.List<Slave> arr_slave
        {
            get
            {
                return _arr_slave;
            }
            set
            {
                _arr_slave = value;
            }
        }

        public global::System.Collections.Generic.List<MsgList> msg_list
        {
            get
            {
                return _msg_list;
            }
            set
            {
                _msg_list = value;
            }
        }

        public int? safe_expire
        {
            get
            {
                return _safe_expire;
            }
            set
            {
                _safe_expire = value;
            }
        }

        public byte? master_gender
        {
            get
            {
                return _master_gender;
            }
            set
            {
                _master_gender = value;
            }
        }

        public byte? master_prof
        {
            get
            {
                return _master_prof;
            }
            set
            {
                _master_prof = value;
            }
        }

        public int? master_fight_capacity
        {
            get
            {
                return _master_fight_capacity;
            }
            set
            {
                _master_fight_capacity = value;
            }
        }

        public int? last_devote_exp_time
        {
            get
            {
                return _last_devote_exp_time;
            }
            set
            {
                _last_devote_exp_time = value;
            }
        }

        public byte? is_display_texiao
        {
            get
            {
                return _is_display_texiao;
            }
            set
            {
                _is_display_texiao = value;
            }
        }

        public int? master_wuqi_eid
        {
            get
            {
                return _master_wuqi_eid;
            }
            set
            {
                _master_wuqi_eid = value;
            }
        }

        public int? master_yifu_avatar_eid
        {
            get
            {
                return _master_yifu_avatar_eid;
            }
            set
            {
                _master_yifu_avatar_eid = value;
            }
        }

        public uint? master_qihun_wuqi
        {
            get
            {
                return _master_qihun_wuqi;
            }
            set
            {
                _master_qihun_wuqi = value;
            }
        }

        /// <summary>
        /// The last registered field, number 25. Its uint type pairs with PBDT_UINT32 in the
        /// descriptor.
        /// </summary>
        public uint? master_qihun_yifu
        {
            get
            {
                return _master_qihun_yifu;
            }
            set
            {
                _master_qihun_yifu = value;
            }
        }

        /// <summary>
        /// Backing storage for the properties above, in field-number order. Value fields are
        /// Nullable, so an absent value stays distinct from zero.
        /// </summary>
        private System.Nullable<long> _character_id;
        private System.Nullable<uint> _player_id;
        private string _nick;
        private System.Nullable<int> _slave_exp;
        private System.Nullable<byte> _slave_type;
        private System.Nullable<int> _slave_type_expire;
        private System.Nullable<int> _bianchi_expire;
        private System.Nullable<int> _taohao_expire;
        private System.Nullable<int> _master_cid;
        private string _master_nick;
        private SlaveCounterInfos _counters;
        /// <summary>
        /// The four repeated fields start as empty lists, so a new object can be appended to
        /// without a null check.
        /// </summary>
        private global::System.Collections.Generic.List<SlaveLoser> _arr_loser = new global::System.Collections.Generic.List<SlaveLoser>();
        private global::System.Collections.Generic.List<SalveEnemy> _arr_enemy = new global::System.Collections.Generic.List<SalveEnemy>();
        private global::System.Collections.Generic.List<Slave> _arr_slave = new global::System.Collections.Generic.List<Slave>();
        private global::System.Collections.Generic.List<MsgList> _msg_list = new global::System.Collections.Generic.List<MsgList>();
        private System.Nullable<int> _safe_expire;
        private System.Nullable<byte> _master_gender;
        private System.Nullable<byte> _master_prof;
        private System.Nullable<int> _master_fight_capacity;
        private System.Nullable<int> _last_devote_exp_time;
        private System.Nullable<byte> _is_display_texiao;
        private System.Nullable<int> _master_wuqi_eid;
        private System.Nullable<int> _master_yifu_avatar_eid;
        private System.Nullable<uint> _master_qihun_wuqi;
        private System.Nullable<uint> _master_qihun_yifu;

    }

}
