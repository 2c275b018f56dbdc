/*
 * Defines a character record for the PBBase message framework and carries its values. GetPBMsgInfo
 * builds a static CPBMessageInfo on its first call. It holds the package name, the message name,
 * the type to instantiate, and one field entry per tag in ascending order, each with its name, CLR
 * type and a numeric code. The instance side is a set of private backing fields, every one able to
 * hold null so an unassigned value can be told apart. Each field is exposed through a property
 * named like its descriptor entry. The nested effects_ex entry calls EffectsEx.GetPBMsgInfo while
 * this descriptor is first being built.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
    /// <summary>
    /// Implements PBBase.IPBData. The descriptor from GetPBMsgInfo and the properties below list
    /// the same fields by name and type, so adding, removing or retyping a field in one place needs
    /// the matching change in the other.
    /// </summary>
    public class Character : PBBase.IPBData
    {
        /// <summary>
        /// Cached descriptor shared by all Character instances. It stays null until the first
        /// GetPBMsgInfo call, then the same object is returned for the rest of the process.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The gcid property exposes ulong rather than ulong?, unlike every other numeric property.
        /// A null here therefore shows up as an exception when the property is read, not as a null
        /// result.
        /// </summary>
        private ulong? _gcid;
        private int? _aoi_id;
        private byte? _now_state;
        private long? _now_state_expire;
        private long? _protect_expire;
        /// <summary>
        /// Reference-type fields such as this string use plain null for "not set", in step with the
        /// Nullable value-type fields around them.
        /// </summary>
        private string _nick;
        private byte? _gender;
        private byte? _prof;
        private byte? _level;
        private int? _exp;
        private int? _upgrade_exp;
        private byte? _vip;
        private byte? _valid;
        private byte? _ban_type;
        private string _ban_expire;
        private int? _picture;
        private int? _res_id;
        private float? _body_size;
        private byte? _model_times;
        private long? _model_times_expire;
        private int? _gold;
        private int? _game_gold;
        private int? _silver;
        private int? _gang_id;
        private int? _fight_capacity;
        private int? _top_fight_capacity;
        private float? _speed;
        private long? _hp;
        private long? _max_hp;
        private int? _max_attack;
        private int? _min_attack;
        private int? _defence_phy;
        private int? _defence_magic;
        private int? _douzhi;
        private int? _critical_hit;
        private int? _dodge;
        private int? _parry;
        private int? _addi_harm;
        private int? _addi_harm_perc;
        private int? _reduce_harm;
        private int? _reduce_harm_perc;
        private int? _kill_force;
        private int? _luck;
        private int? _vit;
        private int? _endurance;
        private int? _shouhun;
        private long? _hp2;
        private long? _max_hp2;
        private long? _hp3;
        private long? _max_hp3;
        private int? _id;
        private int? _contribute;
        private int? _honour;
        private byte? _is_actived;
        private int? _invite_score;
        private ulong? _player_id;
        private string _unique_key;
        private int? _pay_gold_total;
        private int? _kill_player_num;
        private int? _kill_player_ltime;
        private int? _lover_cid;
        private string _lover_nick;
        private short? _tollgate_star_total;
        private int? _goddess_fc;
        private int? _sb_skill_level;
        /// <summary>
        /// Holds the nested effects_ex message. Nothing in this class creates or fills it; it keeps
        /// only what the property setter is given.
        /// </summary>
        private EffectsEx _effects_ex;
        private int? _action_power;
        private long? _hp4;
        private long? _max_hp4;
        private int? _dragonshard;
        private int? _rotary_jifen_left;
        private int? _head_id;
        private byte? _hair_color;
        private byte? _cloth_color;
        private byte? _hairstyle;
        private int? _head_frame_id;

        /// <summary>
        /// Returns the shared descriptor, building it on the first call. Each AddFldInfo call
        /// passes a tag, a name, two flags, an optional nested descriptor, the CLR type, a numeric
        /// code and two more flags. After the last entry, AddFldInfoFinished runs and the object
        /// stays in gs_PBMsgInfo, so later calls skip the whole block.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The null check is the only guard around construction. The first call fills the
            // descriptor, and every later call goes straight to the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Package name, message name and tpCreateMsg together identify this message to the
                // framework; tpCreateMsg is the type handed over for creating Character instances.
                gs_PBMsgInfo.strPkgName = "PackCharacter";
                gs_PBMsgInfo.strMsgName = "Character";
                gs_PBMsgInfo.tpCreateMsg = typeof(Character);
                // Tag 1, gcid, is the only entry whose fourth argument is false; every later entry
                // passes true there. Its property is also the only non-nullable numeric one, so
                // both differences should be weighed together when changing this field.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false));
                // The numeric code after the CLR type follows that type across every entry here:
                // int passes 12, long 13, byte 14, float 18, ulong 19, string 20, short 11 and the
                // nested message 21. A new field should copy the code from an existing field of
                // the same type.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "aoi_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "now_state", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "now_state_expire", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "protect_expire", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, "nick", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(7, "gender", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(8, "prof", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(9, "level", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(10, "exp", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(11, "upgrade_exp", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(12, "vip", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(13, "valid", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(14, "ban_type", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(15, "ban_expire", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(16, "picture", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(17, "res_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(18, "body_size", false, true, null, typeof(float), 18, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(19, "model_times", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(20, "model_times_expire", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(21, "gold", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(22, "game_gold", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(23, "silver", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(24, "gang_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(25, "fight_capacity", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(26, "top_fight_capacity", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(27, "speed", false, true, null, typeof(float), 18, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(28, "hp", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(29, "max_hp", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(30, "max_attack", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(31, "min_attack", false, true, null, typeof(int), 12, false, false));
                // Tags jump from 31 straight to 34 here, with 32 and 33 not registered. A tag
                // value therefore cannot be worked out from the entry's position in this list:
                // defence_phy is the 32nd entry but carries tag 34.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(34, "defence_phy", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(35, "defence_magic", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(36, "douzhi", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(37, "critical_hit", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(38, "dodge", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(39, "parry", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(40, "addi_harm", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(41, "addi_harm_perc", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(42, "reduce_harm", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(43, "reduce_harm_perc", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(44, "kill_force", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(45, "luck", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(46, "vit", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(47, "endurance", false, true, null, typeof(int), 12, false, false));
                // Every entry from tag 2 onward passes null for the nested descriptor, except
                // effects_ex at tag 68. A plain value field needs no descriptor of its own.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(48, "shouhun", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(49, "hp2", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(50, "max_hp2", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(51, "hp3", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(52, "max_hp3", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(53, "id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(54, "contribute", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(55, "honour", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(56, "is_actived", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(57, "invite_score", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(58, "player_id", false, true, null, typeof(ulong), 19, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(59, "unique_key", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(60, "pay_gold_total", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(61, "kill_player_num", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(62, "kill_player_ltime", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(63, "lover_cid", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(64, "lover_nick", false, true, null, typeof(string), 20, false, false));
                // tollgate_star_total is the only short field, with code 11 rather than the 12
                // used for int. An int line copied for it would register the wrong type and code.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(65, "tollgate_star_total", false, true, null, typeof(short), 11, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(66, "goddess_fc", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(67, "sb_skill_level", false, true, null, typeof(int), 12, false, false));
                // The only entry with a nested descriptor. EffectsEx.GetPBMsgInfo() is called
                // right here, so its result is fetched during the first build of Character's
                // descriptor and stored in this field entry.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(68, "effects_ex", false, true, EffectsEx.GetPBMsgInfo(), typeof(EffectsEx), 21, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(69, "action_power", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(70, "hp4", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(71, "max_hp4", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(72, "dragonshard", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(73, "rotary_jifen_left", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(74, "head_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(75, "hair_color", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(76, "cloth_color", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(77, "hairstyle", false, true, null, typeof(byte), 14, false, false));
                // Tag 78 is the last registered entry. A new field goes after it and before
                // AddFldInfoFinished, with a matching backing field and property added below.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(78, "head_frame_id", false, true, null, typeof(int), 12, false, false));
                // Called once, after all entries are added and before the descriptor is returned.
                // An entry placed below this call would come after the finishing step.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Every caller gets the same instance, so changes made to the returned descriptor
            // would be seen by all of them.
            return gs_PBMsgInfo;
        }

        public ulong gcid
        {
            // The getter unwraps the nullable backing field with .Value. On an instance where gcid
            // was never assigned, this throws InvalidOperationException instead of returning 0.
            [MethodImpl]
            get{ return _gcid.Value;}
            // The setter only accepts a non-null ulong. Once assigned, gcid cannot be put back
            // into the unset state through this property.
            [MethodImpl]
            set{ _gcid = value;}
        }

        /// <summary>
        /// Like every property that follows, aoi_id passes the nullable value straight through. A
        /// read gives null when tag 2 has no value, and assigning null clears it.
        /// </summary>
        public int? aoi_id
        {
            [MethodImpl]
            get{ return _aoi_id;}
            [MethodImpl]
            set{ _aoi_id = value;}
        }

        public byte? now_state
        {
            [MethodImpl]
            get{ return _now_state;}
            [MethodImpl]
            set{ _now_state = value;}
        }

        public long? now_state_expire
        {
            [MethodImpl]
            get{ return _now_state_expire;}
            [MethodImpl]
            set{ _now_state_expire = value;}
        }

        public long? protect_expire
        {
            [MethodImpl]
            get{ return _protect_expire;}
            [MethodImpl]
            set{ _protect_expire = value;}
        }

        /// <summary>
        /// nick (tag 6, code 20) stores exactly what it is given. Null and an empty string stay
        /// distinct values here.
        /// </summary>
        public string nick
        {
            [MethodImpl]
            get{ return _nick;}
            [MethodImpl]
            set{ _nick = value;}
        }

        public byte? gender
        {
            [MethodImpl]
            get{ return _gender;}
            [MethodImpl]
            set{ _gender = value;}
        }

        public byte? prof
        {
            [MethodImpl]
            get{ return _prof;}
            [MethodImpl]
            set{ _prof = value;}
        }

        /// <summary>
        /// level is byte?, so it holds only 0 to 255. C# needs an explicit cast to assign a larger
        /// int, and an unchecked cast wraps: (byte)256 gives 0 and (byte)300 gives 44.
        /// </summary>
        public byte? level
        {
            [MethodImpl]
            get{ return _level;}
            [MethodImpl]
            set{ _level = value;}
        }

        public int? exp
        {
            [MethodImpl]
            get{ return _exp;}
            [MethodImpl]
            set{ _exp = value;}
        }

        public int? upgrade_exp
        {
            [MethodImpl]
            get{ return _upgrade_exp;}
            [MethodImpl]
            set{ _upgrade_exp = value;}
        }

        public byte? vip
        {
            [MethodImpl]
            get{ return _vip;}
            [MethodImpl]
            set{ _vip = value;}
        }

        public byte? valid
        {
            [MethodImpl]
            get{ return _valid;}
            [MethodImpl]
            set{ _valid = value;}
        }

        public byte? ban_type
        {
            [MethodImpl]
            get{ return _ban_type;}
            [MethodImpl]
            set{ _ban_type = value;}
        }

        /// <summary>
        /// ban_expire is kept as a string, whereas now_state_expire and protect_expire are long?
        /// fields. This class makes no conversion between the two forms.
        /// </summary>
        public string ban_expire
        {
            [MethodImpl]
            get{ return _ban_expire;}
            [MethodImpl]
            set{ _ban_expire = value;}
        }

        public int? picture
        {
            [MethodImpl]
            get{ return _picture;}
            [MethodImpl]
            set{ _picture = value;}
        }

        public int? res_id
        {
            [MethodImpl]
            get{ return _res_id;}
            [MethodImpl]
            set{ _res_id = value;}
        }

        /// <summary>
        /// body_size and speed are the only float fields, both registered with code 18. Either one
        /// can be null independently of the other.
        /// </summary>
        public float? body_size
        {
            [MethodImpl]
            get{ return _body_size;}
            [MethodImpl]
            set{ _body_size = value;}
        }

        public byte? model_times
        {
            [MethodImpl]
            get{ return _model_times;}
            [MethodImpl]
            set{ _model_times = value;}
        }

        public long? model_times_expire
        {
            [MethodImpl]
            get{ return _model_times_expire;}
            [MethodImpl]
            set{ _model_times_expire = value;}
        }

        /// <summary>
        /// gold, game_gold and silver are separate int? fields. C# lifted arithmetic yields null
        /// when either side is null, so gold + 5 on an instance with gold unset gives null, not 5.
        /// </summary>
        public int? gold
        {
            [MethodImpl]
            get{ return _gold;}
            [MethodImpl]
            set{ _gold = value;}
        }

        public int? game_gold
        {
            [MethodImpl]
            get{ return _game_gold;}
            [MethodImpl]
            set{ _game_gold = value;}
        }

        public int? silver
        {
            [MethodImpl]
            get{ return _silver;}
            [MethodImpl]
            set{ _silver = value;}
        }

        public int? gang_id
        {
            [MethodImpl]
            get{ return _gang_id;}
            [MethodImpl]
            set{ _gang_id = value;}
        }

        public int? fight_capacity
        {
            [MethodImpl]
            get{ return _fight_capacity;}
            [MethodImpl]
            set{ _fight_capacity = value;}
        }

        public int? top_fight_capacity
        {
            [MethodImpl]
            get{ return _top_fight_capacity;}
            [MethodImpl]
            set{ _top_fight_capacity = value;}
        }

        public float? speed
        {
            [MethodImpl]
            get{ return _speed;}
            [MethodImpl]
            set{ _speed = value;}
        }

        /// <summary>
        /// hp and max_hp are independent long? fields. Nothing in this class keeps hp at or below
        /// max_hp, and either can be null while the other is set.
        /// </summary>
        public long? hp
        {
            [MethodImpl]
            get{ return _hp;}
            [MethodImpl]
            set{ _hp = value;}
        }

        public long? max_hp
        {
            [MethodImpl]
            get{ return _max_hp;}
            [MethodImpl]
            set{ _max_hp = value;}
        }

        /// <summary>
        /// max_attack and min_attack are likewise independent. This class never checks that
        /// min_attack is no greater than max_attack.
        /// </summary>
        public int? max_attack
        {
            [MethodImpl]
            get{ return _max_attack;}
            [MethodImpl]
            set{ _max_attack = value;}
        }

        public int? min_attack
        {
            [MethodImpl]
            get{ return _min_attack;}
            [MethodImpl]
            set{ _min_attack = value;}
        }

        public int? defence_phy
        {
            [MethodImpl]
            get{ return _defence_phy;}
            [MethodImpl]
            set{ _defence_phy = value;}
        }

        public int? defence_magic
        {
            [MethodImpl]
            get{ return _defence_magic;}
            [MethodImpl]
            set{ _defence_magic = value;}
        }

        public int? douzhi
        {
            [MethodImpl]
            get{ return _douzhi;}
            [MethodImpl]
            set{ _douzhi = value;}
        }

        public int? critical_hit
        {
            [MethodImpl]
            get{ return _critical_hit;}
            [MethodImpl]
            set{ _critical_hit = value;}
        }

        public int? dodge
        {
            [MethodImpl]
            get{ return _dodge;}
            [MethodImpl]
            set{ _dodge = value;}
        }

        public int? parry
        {
            [MethodImpl]
            get{ return _parry;}
            [MethodImpl]
            set{ _parry = value;}
        }

        public int? addi_harm
        {
            [MethodImpl]
            get{ return _addi_harm;}
            [MethodImpl]
            set{ _addi_harm = value;}
        }

        public int? addi_harm_perc
        {
            [MethodImpl]
            get{ return _addi_harm_perc;}
            [MethodImpl]
            set{ _addi_harm_perc = value;}
        }

        public int? reduce_harm
        {
            [MethodImpl]
            get{ return _reduce_harm;}
            [MethodImpl]
            set{ _reduce_harm = value;}
        }

        public int? reduce_harm_perc
        {
            [MethodImpl]
            get{ return _reduce_harm_perc;}
            [MethodImpl]
            set{ _reduce_harm_perc = value;}
        }

        public int? kill_force
        {
            [MethodImpl]
            get{ return _kill_force;}
            [MethodImpl]
            set{ _kill_force = value;}
        }

        public int? luck
        {
            [MethodImpl]
            get{ return _luck;}
            [MethodImpl]
            set{ _luck = value;}
        }

        public int? vit
        {
            [MethodImpl]
            get{ return _vit;}
            [MethodImpl]
            set{ _vit = value;}
        }

        public int? endurance
        {
            [MethodImpl]
            get{ return _endurance;}
            [MethodImpl]
            set{ _endurance = value;}
        }

        public int? shouhun
        {
            [MethodImpl]
            get{ return _shouhun;}
            [MethodImpl]
            set{ _shouhun = value;}
        }

        /// <summary>
        /// hp2 and max_hp2 repeat the hp/max_hp shape as a separate long? pair at tags 49 and 50.
        /// hp3/max_hp3 (51, 52) and hp4/max_hp4 (70, 71) do the same, each stored and returned with
        /// no cross-check.
        /// </summary>
        public long? hp2
        {
            [MethodImpl]
            get{ return _hp2;}
            [MethodImpl]
            set{ _hp2 = value;}
        }

        public long? max_hp2
        {
            [MethodImpl]
            get{ return _max_hp2;}
            [MethodImpl]
            set{ _max_hp2 = value;}
        }

        public long? hp3
        {
            [MethodImpl]
            get{ return _hp3;}
            [MethodImpl]
            set{ _hp3 = value;}
        }

        public long? max_hp3
        {
            [MethodImpl]
            get{ return _max_hp3;}
            [MethodImpl]
            set{ _max_hp3 = value;}
        }

        /// <summary>
        /// id (tag 53, int?) is a separate field from gcid (tag 1, ulong) and player_id (tag 58,
        /// ulong?). None of the three is filled from the others here.
        /// </summary>
        public int? id
        {
            [MethodImpl]
            get{ return _id;}
            [MethodImpl]
            set{ _id = value;}
        }

        public int? contribute
        {
            [MethodImpl]
            get{ return _contribute;}
            [MethodImpl]
            set{ _contribute = value;}
        }

        public int? honour
        {
            [MethodImpl]
            get{ return _honour;}
            [MethodImpl]
            set{ _honour = value;}
        }

        public byte? is_actived
        {
            [MethodImpl]
            get{ return _is_actived;}
            [MethodImpl]
            set{ _is_actived = value;}
        }

        public int? invite_score
        {
            [MethodImpl]
            get{ return _invite_score;}
            [MethodImpl]
            set{ _invite_score = value;}
        }

        /// <summary>
        /// player_id shares ulong and code 19 with gcid but is nullable. Reading it while unset
        /// therefore returns null rather than throwing as gcid does.
        /// </summary>
        public ulong? player_id
        {
            [MethodImpl]
            get{ return _player_id;}
            [MethodImpl]
            set{ _player_id = value;}
        }

        public string unique_key
        {
            [MethodImpl]
            get{ return _unique_key;}
            [MethodImpl]
            set{ _unique_key = value;}
        }

        public int? pay_gold_total
        {
            [MethodImpl]
            get{ return _pay_gold_total;}
            [MethodImpl]
            set{ _pay_gold_total = value;}
        }

        public int? kill_player_num
        {
            [MethodImpl]
            get{ return _kill_player_num;}
            [MethodImpl]
            set{ _kill_player_num = value;}
        }

        public int? kill_player_ltime
        {
            [MethodImpl]
            get{ return _kill_player_ltime;}
            [MethodImpl]
            set{ _kill_player_ltime = value;}
        }

        /// <summary>
        /// lover_cid and lover_nick are set independently, so a value in one says nothing about
        /// whether the other holds a value.
        /// </summary>
        public int? lover_cid
        {
            [MethodImpl]
            get{ return _lover_cid;}
            [MethodImpl]
            set{ _lover_cid = value;}
        }

        public string lover_nick
        {
            [MethodImpl]
            get{ return _lover_nick;}
            [MethodImpl]
            set{ _lover_nick = value;}
        }

        /// <summary>
        /// A short? holds only -32768 to 32767. A larger star total cannot be assigned without an
        /// explicit cast, and an unchecked cast such as (short)40000 wraps to -25536.
        /// </summary>
        public short? tollgate_star_total
        {
            [MethodImpl]
            get{ return _tollgate_star_total;}
            [MethodImpl]
            set{ _tollgate_star_total = value;}
        }

        public int? goddess_fc
        {
            [MethodImpl]
            get{ return _goddess_fc;}
            [MethodImpl]
            set{ _goddess_fc = value;}
        }

        public int? sb_skill_level
        {
            [MethodImpl]
            get{ return _sb_skill_level;}
            [MethodImpl]
            set{ _sb_skill_level = value;}
        }

        /// <summary>
        /// effects_ex is the one property typed as a message rather than a Nullable primitive or
        /// string. It stores and returns whatever EffectsEx value was assigned, matching the tag 68
        /// entry in the descriptor.
        /// </summary>
        public EffectsEx effects_ex
        {
            [MethodImpl]
            get{ return _effects_ex;}
            [MethodImpl]
            set{ _effects_ex = value;}
        }

        public int? action_power
        {
            [MethodImpl]
            get{ return _action_power;}
            [MethodImpl]
            set{ _action_power = value;}
        }

        public long? hp4
        {
            [MethodImpl]
            get{ return _hp4;}
            [MethodImpl]
            set{ _hp4 = value;}
        }

        public long? max_hp4
        {
            [MethodImpl]
            get{ return _max_hp4;}
            [MethodImpl]
            set{ _max_hp4 = value;}
        }

        public int? dragonshard
        {
            [MethodImpl]
            get{ return _dragonshard;}
            [MethodImpl]
            set{ _dragonshard = value;}
        }

        public int? rotary_jifen_left
        {
            [MethodImpl]
            get{ return _rotary_jifen_left;}
            [MethodImpl]
            set{ _rotary_jifen_left = value;}
        }

        public int? head_id
        {
            [MethodImpl]
            get{ return _head_id;}
            [MethodImpl]
            set{ _head_id = value;}
        }

        /// <summary>
        /// hair_color, cloth_color and hairstyle are byte? fields at tags 75 to 77. Each accepts
        /// only 0 to 255 or null.
        /// </summary>
        public byte? hair_color
        {
            [MethodImpl]
            get{ return _hair_color;}
            [MethodImpl]
            set{ _hair_color = value;}
        }

        public byte? cloth_color
        {
            [MethodImpl]
            get{ return _cloth_color;}
            [MethodImpl]
            set{ _cloth_color = value;}
        }

        public byte? hairstyle
        {
            [MethodImpl]
            get{ return _hairstyle;}
            [MethodImpl]
            set{ _hairstyle = value;}
        }

        /// <summary>
        /// head_frame_id (tag 78) is the last property and pairs with the last descriptor entry. A
        /// new field would follow both, with the same name and type in each place.
        /// </summary>
        public int? head_frame_id
        {
            [MethodImpl]
            get{ return _head_frame_id;}
            [MethodImpl]
            set{ _head_frame_id = value;}
        }
    }
}
