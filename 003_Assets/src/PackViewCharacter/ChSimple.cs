/*
 * Holds one character record as a set of nullable fields, and describes that record's message
 * layout to PBBase through a single shared CPBMessageInfo that is built on first use. GetPBMsgInfo
 * registers the package name PackCharacter, the message name ChSimple, the type to create, and one
 * CPBFieldInfo per field. Each field entry gives a tag, a name, flags, nested message info and a
 * CLR type. The properties are plain reads and writes of the backing fields, and null stands for a
 * field that has not been set. gcid and id are the exceptions: they are exposed as non-nullable
 * values and throw when read before they are assigned. effects_ex nests a PackCharacter.EffectsEx
 * message, and that message's description is built as part of this one.
 */
namespace PackViewCharacter
{
    /// <summary>
    /// Instances carry only field values, while the layout lives in the static description that
    /// every instance shares. A new instance has every backing field null, so each property reports
    /// unset until it is assigned.
    /// </summary>
    public class ChSimple : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every ChSimple and null until the first GetPBMsgInfo call. From then on the
        /// same instance is returned, because nothing in this class sets it back to null.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Backs gcid, registered as tag 1 with type ulong. The property reads it through .Value,
        /// so it must be assigned before gcid is read.
        /// </summary>
        private System.Nullable<ulong> _gcid;
        /// <summary>
        /// Backs nick, tag 2. A null reference means no name has been set, and the property stores
        /// whatever string it is given without any checks.
        /// </summary>
        private string _nick;
        /// <summary>
        /// Backs gender, tag 3. Like prof, level, vip, model_times, hair_color, cloth_color and
        /// hairstyle, it is a nullable byte: it holds 0 to 255, with null for unset.
        /// </summary>
        private System.Nullable<byte> _gender;
        private System.Nullable<byte> _prof;
        private System.Nullable<byte> _level;
        private System.Nullable<byte> _vip;
        /// <summary>
        /// Backs picture, tag 7. It and every other int field are registered with the type code 12
        /// in the field table.
        /// </summary>
        private System.Nullable<int> _picture;
        private System.Nullable<int> _res_id;
        /// <summary>
        /// Backs body_size, tag 9. It is the only float in the record and the only entry registered
        /// with code 18.
        /// </summary>
        private System.Nullable<float> _body_size;
        private System.Nullable<byte> _model_times;
        /// <summary>
        /// Backs model_times_expire, tag 11. It and the three max_hp fields are the four long
        /// values, and each is registered with code 13.
        /// </summary>
        private System.Nullable<long> _model_times_expire;
        private System.Nullable<int> _gang_id;
        private System.Nullable<int> _fight_capacity;
        private System.Nullable<long> _max_hp;
        private System.Nullable<int> _max_attack;
        private System.Nullable<int> _min_attack;
        /// <summary>
        /// Backs defence_phy, registered as tag 19. No field uses tags 17 or 18, so min_attack at
        /// tag 16 is followed directly by this one.
        /// </summary>
        private System.Nullable<int> _defence_phy;
        private System.Nullable<int> _defence_magic;
        private System.Nullable<int> _douzhi;
        private System.Nullable<int> _critical_hit;
        private System.Nullable<int> _dodge;
        private System.Nullable<int> _parry;
        private System.Nullable<int> _addi_harm;
        private System.Nullable<int> _addi_harm_perc;
        private System.Nullable<int> _reduce_harm;
        private System.Nullable<int> _reduce_harm_perc;
        private System.Nullable<int> _kill_force;
        private System.Nullable<int> _luck;
        /// <summary>
        /// Backs max_hp2 at tag 31, next to max_hp3 at tag 32, while max_hp itself sits at tag 14.
        /// </summary>
        private System.Nullable<long> _max_hp2;
        private System.Nullable<long> _max_hp3;
        /// <summary>
        /// Backs id, tag 33. Like _gcid, it is read through .Value, so reading id on a fresh
        /// instance throws InvalidOperationException.
        /// </summary>
        private System.Nullable<int> _id;
        private System.Nullable<int> _lover_cid;
        /// <summary>
        /// Holds the nested PackCharacter.EffectsEx message, tag 35. It starts as null, and the
        /// property neither creates nor copies the object, so callers share whatever instance they
        /// assign.
        /// </summary>
        private PackCharacter.EffectsEx _effects_ex;
        private System.Nullable<byte> _hair_color;
        private System.Nullable<byte> _cloth_color;
        private System.Nullable<int> _head_id;
        private System.Nullable<byte> _hairstyle;
        /// <summary>
        /// Backs head_frame_id, tag 40, the highest tag in the table.
        /// </summary>
        private System.Nullable<int> _head_frame_id;
        /// <summary>
        /// Builds the description on the first call and returns the cached one on every later call.
        /// The static field is assigned before any field info is added, and AddFldInfoFinished runs
        /// once, after the last entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                // tpCreateMsg records ChSimple itself as the type tied to this message
                // description.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // The registered package name is PackCharacter, which differs from this class's
                // namespace PackViewCharacter; the description carries these strings, not the
                // namespace.
                gs_PBMsgInfo.strPkgName = "PackCharacter";
                gs_PBMsgInfo.strMsgName = "ChSimple";
                gs_PBMsgInfo.tpCreateMsg = typeof(ChSimple);
                // Each entry passes the tag, the field name, two flags, the nested message info
                // (null for scalars), the CLR type and a type code. In this list each CLR type
                // always goes with the same code: byte 14, int 12, long 13, float 18, string 20,
                // ulong 19 and nested message 21. gcid and id are the only entries whose second
                // flag is false.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false));
                // Field names here match the property names exactly; for example, tag 2 is nick, a
                // string with code 20.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "nick", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "gender", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "prof", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, "level", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, "vip", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(7, "picture", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(8, "res_id", false, true, null, typeof(int), 12, false, false));
                // body_size is registered with typeof(float) and code 18, matching the float?
                // property type.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(9, "body_size", false, true, null, typeof(float), 18, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(10, "model_times", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(11, "model_times_expire", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(12, "gang_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(13, "fight_capacity", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(14, "max_hp", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(15, "max_attack", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(16, "min_attack", false, true, null, typeof(int), 12, false, false));
                // Tags jump from 16 to 19 at this point; 17 and 18 are never registered in this
                // table.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(19, "defence_phy", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(20, "defence_magic", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(21, "douzhi", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(22, "critical_hit", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(23, "dodge", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(24, "parry", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(25, "addi_harm", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(26, "addi_harm_perc", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(27, "reduce_harm", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(28, "reduce_harm_perc", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(29, "kill_force", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(30, "luck", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(31, "max_hp2", false, true, null, typeof(long), 13, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(32, "max_hp3", false, true, null, typeof(long), 13, false, false));
                // id has both flags false, the same as gcid at tag 1, and it is likewise exposed
                // as a plain int.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(33, "id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(34, "lover_cid", false, true, null, typeof(int), 12, false, false));
                // This is the only entry with nested info. Calling EffectsEx.GetPBMsgInfo here
                // means building ChSimple's description also runs EffectsEx's, before the entry is
                // added.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(35, "effects_ex", false, true, PackCharacter.EffectsEx.GetPBMsgInfo(), typeof(PackCharacter.EffectsEx), 21, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(36, "hair_color", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(37, "cloth_color", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(38, "head_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(39, "hairstyle", false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(40, "head_frame_id", false, true, null, typeof(int), 12, false, false));
                // Called inside the null check, after all entries have been added, so it runs only
                // during the first build.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Every call after the first skips the block and returns the cached description
            // directly.
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Exposes gcid as a plain ulong. The getter reads _gcid.Value, so it throws
        /// InvalidOperationException until a value is set, and this property has no way to clear
        /// the field back to null.
        /// </summary>
        public ulong gcid
        {
            // Every accessor in this class carries NoInlining, which stops the JIT from inlining
            // it into callers; the attribute does not change the value returned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._gcid.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Wraps the value so that HasValue becomes true, after which the getter succeeds.
                // For example, setting gcid to 0 stores a present zero, unlike a fresh instance,
                // where _gcid is null.
                this._gcid = new System.Nullable<ulong>(value);
            }
        }
        /// <summary>
        /// Unlike the other optional fields, nick is a reference type, so unset is a null string
        /// rather than a null Nullable.
        /// </summary>
        public string nick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
            }
        }
        /// <summary>
        /// Returns the nullable as stored, so callers must check HasValue or use GetValueOrDefault
        /// before treating it as a number.
        /// </summary>
        public System.Nullable<byte> gender
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._gender;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null marks gender as unset again, while assigning 0 keeps it present
                // with the value 0.
                this._gender = value;
            }
        }
        public System.Nullable<byte> prof
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._prof;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._prof = value;
            }
        }
        /// <summary>
        /// level is a byte. A caller assigning an int must cast it, and in an unchecked context 300
        /// becomes 44 (300 minus 256).
        /// </summary>
        public System.Nullable<byte> level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._level;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._level = value;
            }
        }
        public System.Nullable<byte> vip
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._vip;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._vip = value;
            }
        }
        /// <summary>
        /// picture is a nullable int. Setting it to null marks it absent, and any int, including
        /// negative ones, is stored without checks.
        /// </summary>
        public System.Nullable<int> picture
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._picture;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._picture = value;
            }
        }
        public System.Nullable<int> res_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._res_id;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._res_id = value;
            }
        }
        /// <summary>
        /// body_size is a float, so assigning a double needs a cast, which may round the value.
        /// </summary>
        public System.Nullable<float> body_size
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._body_size;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._body_size = value;
            }
        }
        /// <summary>
        /// model_times is a byte and wraps like level if a larger int is cast into it.
        /// </summary>
        public System.Nullable<byte> model_times
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._model_times;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._model_times = value;
            }
        }
        /// <summary>
        /// model_times_expire is a long and takes any 64-bit value, including negatives, as given.
        /// </summary>
        public System.Nullable<long> model_times_expire
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._model_times_expire;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._model_times_expire = value;
            }
        }
        public System.Nullable<int> gang_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_id;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._gang_id = value;
            }
        }
        /// <summary>
        /// fight_capacity is an int, so it tops out at 2,147,483,647, unlike the long max_hp.
        /// </summary>
        public System.Nullable<int> fight_capacity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fight_capacity;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fight_capacity = value;
            }
        }
        /// <summary>
        /// max_hp is a long, so it can exceed 2,147,483,647. Assigning it to an int property such
        /// as fight_capacity needs an explicit cast.
        /// </summary>
        public System.Nullable<long> max_hp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_hp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_hp = value;
            }
        }
        /// <summary>
        /// Each setter stores its value on its own, and nothing here checks that min_attack stays
        /// at or below max_attack.
        /// </summary>
        public System.Nullable<int> max_attack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_attack;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_attack = value;
            }
        }
        public System.Nullable<int> min_attack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._min_attack;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._min_attack = value;
            }
        }
        /// <summary>
        /// defence_phy and defence_magic are independent ints, each null until assigned.
        /// </summary>
        public System.Nullable<int> defence_phy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._defence_phy;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._defence_phy = value;
            }
        }
        public System.Nullable<int> defence_magic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._defence_magic;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._defence_magic = value;
            }
        }
        public System.Nullable<int> douzhi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._douzhi;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._douzhi = value;
            }
        }
        public System.Nullable<int> critical_hit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._critical_hit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._critical_hit = value;
            }
        }
        public System.Nullable<int> dodge
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dodge;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dodge = value;
            }
        }
        public System.Nullable<int> parry
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._parry;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._parry = value;
            }
        }
        public System.Nullable<int> addi_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._addi_harm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._addi_harm = value;
            }
        }
        /// <summary>
        /// addi_harm_perc is stored as an int, like addi_harm, and its setter applies no range
        /// limit, so 150 or -5 is kept as given.
        /// </summary>
        public System.Nullable<int> addi_harm_perc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._addi_harm_perc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._addi_harm_perc = value;
            }
        }
        public System.Nullable<int> reduce_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._reduce_harm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._reduce_harm = value;
            }
        }
        /// <summary>
        /// reduce_harm_perc, like reduce_harm, is a plain int with no bounds applied by this class.
        /// </summary>
        public System.Nullable<int> reduce_harm_perc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._reduce_harm_perc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._reduce_harm_perc = value;
            }
        }
        public System.Nullable<int> kill_force
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._kill_force;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._kill_force = value;
            }
        }
        public System.Nullable<int> luck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._luck;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._luck = value;
            }
        }
        /// <summary>
        /// max_hp2 is a long like max_hp, registered at tag 31 with code 13.
        /// </summary>
        public System.Nullable<long> max_hp2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_hp2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_hp2 = value;
            }
        }
        /// <summary>
        /// max_hp3 is a long registered at tag 32, and it stays null unless assigned.
        /// </summary>
        public System.Nullable<long> max_hp3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_hp3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_hp3 = value;
            }
        }
        /// <summary>
        /// Like gcid, this getter reads .Value and throws InvalidOperationException on an instance
        /// where id was never set.
        /// </summary>
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Setting id makes it present, and this class has no path that turns it back to
                // null.
                this._id = new System.Nullable<int>(value);
            }
        }
        /// <summary>
        /// lover_cid is a nullable int at tag 34, so null means it was never set.
        /// </summary>
        public System.Nullable<int> lover_cid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._lover_cid;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._lover_cid = value;
            }
        }
        /// <summary>
        /// The getter returns the stored reference, which is null until assigned, so callers that
        /// read its members must handle that null.
        /// </summary>
        public PackCharacter.EffectsEx effects_ex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._effects_ex;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the reference without copying it, so later changes made to the assigned
                // EffectsEx are visible through this property.
                this._effects_ex = value;
            }
        }
        /// <summary>
        /// hair_color is a nullable byte at tag 36; cloth_color, at tag 37, follows the same
        /// pattern.
        /// </summary>
        public System.Nullable<byte> hair_color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hair_color;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hair_color = value;
            }
        }
        public System.Nullable<byte> cloth_color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._cloth_color;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cloth_color = value;
            }
        }
        /// <summary>
        /// head_id is a nullable int at tag 38, separate from head_frame_id at tag 40.
        /// </summary>
        public System.Nullable<int> head_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._head_id;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._head_id = value;
            }
        }
        /// <summary>
        /// hairstyle is a nullable byte at tag 39, registered with code 14 like the other byte
        /// fields.
        /// </summary>
        public System.Nullable<byte> hairstyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hairstyle;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hairstyle = value;
            }
        }
        /// <summary>
        /// head_frame_id is the last property and uses the last tag, 40.
        /// </summary>
        public System.Nullable<int> head_frame_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._head_frame_id;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._head_frame_id = value;
            }
        }
    }
}
