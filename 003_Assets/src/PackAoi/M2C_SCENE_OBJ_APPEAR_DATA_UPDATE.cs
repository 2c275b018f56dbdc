/*
 * Holds one message of the PackAoi package named M2C_SCENE_OBJ_APPEAR_DATA_UPDATE as a flat set of
 * 42 values. Each value is kept in a nullable backing field, so an unset value can be told apart
 * from zero. A static PBBase.CPBMessageInfo, built lazily and shared by every instance, describes
 * the same 42 values by number, name and type, in the same order as the fields and properties. The
 * three leading values aoi_id, aoi_type and appear_ver are exposed as plain value types whose
 * getters need a prior set. The other 39 are exposed as nullable or string properties that can be
 * read, set and cleared freely.
 */
namespace PackAoi
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Implements PBBase.IPBData, and its own type is the one stored in the descriptor's
    /// tpCreateMsg, so descriptor and data class are tied together here.
    /// </summary>
    public class M2C_SCENE_OBJ_APPEAR_DATA_UPDATE : PBBase.IPBData
    {
        /// <summary>
        /// Built on the first GetPBMsgInfo call and then reused. Because it is static, one
        /// descriptor serves every instance of the class, and the shown code never rebuilds it once
        /// it is set.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Every backing field starts as null. For aoi_id, aoi_type and appear_ver, that null state
        /// shows up only as an InvalidOperationException from the getter, because those properties
        /// expose the underlying value rather than the nullable.
        /// </summary>
        private int? _aoi_id;
        private byte? _aoi_type;
        private int? _appear_ver;
        /// <summary>
        /// From here on, each backing field has the same nullable or string type as its property,
        /// so a null read back means the value was never set or was cleared.
        /// </summary>
        private int? _weaponid;
        private int? _avatar;
        private long? _max_hp;
        private int? _ride_horse_id;
        private int? _protect_expire;
        private int? _wing_base_id;
        private int? _title_id;
        private int? _gang_id;
        private uint? _qihun_wuqi;
        private uint? _qihun_yifu;
        /// <summary>
        /// String fields have no separate presence flag; null is their unset state.
        /// </summary>
        private string _killer_nick;
        private int? _ns_id;
        private int? _ns_lv;
        private string _gang_title;
        private int? _gang_job;
        private int? _vip;
        private int? _badge_id;
        private int? _gang_type;
        private string _nick;
        private int? _shenbing;
        private int? _horse_skin_equip_id;
        private int? _gender;
        private string _lover_nick;
        private int? _spirit_id;
        private int? _dragon_appear_id;
        private byte? _armory;
        private int? _shenge_shenwu;
        private int? _shenge_shengyi;
        private int? _shenge_yushi;
        private int? _shenge_id_hm;
        private int? _zongji;
        private int? _yq_lv;
        private byte? _yq_ns_lv;
        private byte? _ns_horse_id;
        private byte? _hair_color;
        private byte? _hairstyle;
        private byte? _cloth_color;
        private byte? _head_id;
        private byte? _yq_ns_lv2;

        /// <summary>
        /// Does no work, so a new instance has every backing field null. The nullable and string
        /// properties read null, and the aoi_id, aoi_type and appear_ver getters throw until those
        /// values are assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SCENE_OBJ_APPEAR_DATA_UPDATE()
        {
        }

        /// <summary>
        /// Returns the shared message descriptor, building it on the first call. Fields are
        /// registered in ascending field number from 1 to 42, matching the order of the backing
        /// fields and properties below. AddFldInfoFinished is called only after the last one, so a
        /// new field must be registered before that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null check makes construction happen once; every later call skips straight to
            // the return and gets the same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // Package and message names are literal strings equal to the namespace and the
                // class name. Renaming either in code does not change these strings.
                gs_PBMsgInfo.strPkgName = "PackAoi";
                gs_PBMsgInfo.strMsgName = "M2C_SCENE_OBJ_APPEAR_DATA_UPDATE";
                // Records this class's own type next to the names, so the descriptor carries the
                // type to create for this message.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_OBJ_APPEAR_DATA_UPDATE);

                // Each CPBFieldInfo takes the field number first and the name second, and the name
                // string is spelled exactly like the property that holds the value. The type
                // argument and the numeric code after it move together throughout this table: int
                // pairs with 12, long with 13, byte with 14, uint with 16 and string with 20. A
                // new field should therefore copy the pair from an existing field of the same
                // type.
                PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // aoi_type is field 2 and the first byte row, using typeof(byte) with 14, the same
                // pair used later by armory and by fields 36 to 42.
                fieldInfo = new PBBase.CPBFieldInfo(2, "aoi_type", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // The fourth argument is false for fields 1 to 3 and true for every field from 4
                // onward. The false rows are exactly the three whose properties are non-nullable
                // and throw when unset, so a new row should keep that pairing with its property's
                // shape.
                fieldInfo = new PBBase.CPBFieldInfo(3, "appear_ver", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // From weaponid onward, the rows differ only in number, name, type and type code;
                // the remaining arguments repeat false, true, null, then false, false.
                fieldInfo = new PBBase.CPBFieldInfo(4, "weaponid", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(5, "avatar", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // max_hp, field 6, is the only row registered with typeof(long) and code 13,
                // matching its long? property.
                fieldInfo = new PBBase.CPBFieldInfo(6, "max_hp", false, true, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(7, "ride_horse_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(8, "protect_expire", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(9, "wing_base_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(10, "title_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(11, "gang_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // qihun_wuqi and qihun_yifu, fields 12 and 13, are the only uint rows, both with
                // code 16.
                fieldInfo = new PBBase.CPBFieldInfo(12, "qihun_wuqi", false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(13, "qihun_yifu", false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // killer_nick, field 14, is the first string row. The string rows are fields 14,
                // 17, 22 and 26, all with code 20.
                fieldInfo = new PBBase.CPBFieldInfo(14, "killer_nick", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(15, "ns_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(16, "ns_lv", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(17, "gang_title", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(18, "gang_job", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(19, "vip", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(20, "badge_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(21, "gang_type", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(22, "nick", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(23, "shenbing", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(24, "horse_skin_equip_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(25, "gender", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(26, "lover_nick", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(27, "spirit_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(28, "dragon_appear_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // armory, field 29, is a byte row placed among the int rows, so the type code
                // switches to 14 here and back to 12 for field 30.
                fieldInfo = new PBBase.CPBFieldInfo(29, "armory", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(30, "shenge_shenwu", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(31, "shenge_shengyi", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(32, "shenge_yushi", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(33, "shenge_id_hm", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(34, "zongji", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(35, "yq_lv", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Fields 36 to 42 are all byte rows with code 14, ending the table.
                fieldInfo = new PBBase.CPBFieldInfo(36, "yq_ns_lv", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(37, "ns_horse_id", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(38, "hair_color", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(39, "hairstyle", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(40, "cloth_color", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(41, "head_id", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // yq_ns_lv2 is field 42, the highest number; the next new field would take 43 and
                // belongs after this row.
                fieldInfo = new PBBase.CPBFieldInfo(42, "yq_ns_lv2", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Marks registration complete. It sits inside the null check, so it runs once,
                // together with the rest of the table.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returned whether it was built just now or on an earlier call.
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Exposes field 1 as a plain int. The getter reads _aoi_id.Value, which throws
        /// InvalidOperationException while the field is still null, for example on an instance
        /// fresh from the constructor. The setter wraps the value, so after one assignment the
        /// field cannot return to null through this property.
        /// </summary>
        public int aoi_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._aoi_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._aoi_id = new int?(value);
            }
        }

        /// <summary>
        /// Same shape as aoi_id but for field 2 as a byte. A caller holding an int must narrow it
        /// before assigning; for example, an unchecked cast of 300 stores 44.
        /// </summary>
        public byte aoi_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._aoi_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._aoi_type = new byte?(value);
            }
        }

        /// <summary>
        /// Field 3, and the last of the three values read through .Value. Code that reads it must
        /// have set it first or be ready for the exception.
        /// </summary>
        public int appear_ver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._appear_ver.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._appear_ver = new int?(value);
            }
        }

        /// <summary>
        /// First of the freely nullable properties. The getter returns the backing field unchanged,
        /// so null means unset, and assigning null clears a value set earlier, unlike aoi_id.
        /// </summary>
        public int? weaponid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._weaponid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._weaponid = value;
            }
        }

        public int? avatar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._avatar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._avatar = value;
            }
        }

        /// <summary>
        /// Holds a long, so a value such as 3000000000, which exceeds int's maximum of 2147483647,
        /// fits here but would not fit the int? properties.
        /// </summary>
        public long? max_hp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._max_hp;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._max_hp = value;
            }
        }

        public int? ride_horse_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ride_horse_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ride_horse_id = value;
            }
        }

        public int? protect_expire
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._protect_expire;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._protect_expire = value;
            }
        }

        public int? wing_base_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._wing_base_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._wing_base_id = value;
            }
        }

        public int? title_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._title_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title_id = value;
            }
        }

        public int? gang_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_id = value;
            }
        }

        /// <summary>
        /// Unsigned, so it holds 0 to 4294967295. A negative int needs an explicit cast and then
        /// wraps; for example, (uint)-1 stores 4294967295.
        /// </summary>
        public uint? qihun_wuqi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._qihun_wuqi;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._qihun_wuqi = value;
            }
        }

        /// <summary>
        /// Same range and cast rules as qihun_wuqi; the two are stored separately, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public uint? qihun_yifu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._qihun_yifu;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._qihun_yifu = value;
            }
        }

        /// <summary>
        /// Null is the unset state. The setter stores the given reference as is, with no length or
        /// content check.
        /// </summary>
        public string killer_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._killer_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._killer_nick = value;
            }
        }

        public int? ns_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ns_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ns_id = value;
            }
        }

        public int? ns_lv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ns_lv;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ns_lv = value;
            }
        }

        /// <summary>
        /// String property for field 17. Like killer_nick, it reads null until assigned.
        /// </summary>
        public string gang_title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_title = value;
            }
        }

        public int? gang_job
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_job;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_job = value;
            }
        }

        public int? vip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._vip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._vip = value;
            }
        }

        public int? badge_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._badge_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._badge_id = value;
            }
        }

        public int? gang_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_type = value;
            }
        }

        /// <summary>
        /// String property for field 22. It is independent of killer_nick and lover_nick, so each
        /// of the four string properties can be null while the others hold text.
        /// </summary>
        public string nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
            }
        }

        public int? shenbing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shenbing;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._shenbing = value;
            }
        }

        public int? horse_skin_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._horse_skin_equip_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._horse_skin_equip_id = value;
            }
        }

        public int? gender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gender;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gender = value;
            }
        }

        public string lover_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._lover_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lover_nick = value;
            }
        }

        public int? spirit_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._spirit_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._spirit_id = value;
            }
        }

        public int? dragon_appear_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._dragon_appear_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._dragon_appear_id = value;
            }
        }

        /// <summary>
        /// Byte-valued like aoi_type but nullable, so reading it before any set gives null instead
        /// of throwing.
        /// </summary>
        public byte? armory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._armory;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._armory = value;
            }
        }

        /// <summary>
        /// shenge_shenwu through shenge_id_hm are fields 30 to 33, each int? and each set
        /// independently. The descriptor lists them in the same order as these properties.
        /// </summary>
        public int? shenge_shenwu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shenge_shenwu;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._shenge_shenwu = value;
            }
        }

        public int? shenge_shengyi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shenge_shengyi;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._shenge_shengyi = value;
            }
        }

        public int? shenge_yushi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shenge_yushi;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._shenge_yushi = value;
            }
        }

        public int? shenge_id_hm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shenge_id_hm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._shenge_id_hm = value;
            }
        }

        public int? zongji
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._zongji;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._zongji = value;
            }
        }

        /// <summary>
        /// An int? for field 35, so a value over 255 fits here but not in the byte? properties that
        /// follow.
        /// </summary>
        public int? yq_lv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._yq_lv;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._yq_lv = value;
            }
        }

        /// <summary>
        /// Byte-valued field 36, limited to 0 to 255 or null.
        /// </summary>
        public byte? yq_ns_lv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._yq_ns_lv;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._yq_ns_lv = value;
            }
        }

        public byte? ns_horse_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ns_horse_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ns_horse_id = value;
            }
        }

        /// <summary>
        /// hair_color, hairstyle, cloth_color and head_id are fields 38 to 41, all byte?. Each
        /// accepts 0 to 255 or null, and clearing one does not touch the others.
        /// </summary>
        public byte? hair_color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hair_color;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hair_color = value;
            }
        }

        public byte? hairstyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hairstyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hairstyle = value;
            }
        }

        public byte? cloth_color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cloth_color;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cloth_color = value;
            }
        }

        public byte? head_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._head_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._head_id = value;
            }
        }

        /// <summary>
        /// Field 42, the last value. It is stored apart from yq_ns_lv, so assigning one leaves the
        /// other as it was.
        /// </summary>
        public byte? yq_ns_lv2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._yq_ns_lv2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._yq_ns_lv2 = value;
            }
        }
    }
}
