/*
 * Holds one record of per-beast values behind properties that never keep the plain value in their
 * backing fields. Int properties store value ^ DataEncoder.KEY and undo it on read with a second
 * XOR. Float properties store value / DataEncoder.SCALE and multiply by SCALE on read. Every
 * property owns two storage slots and a byte flag: the flag is 0 until the first write, and each
 * write fills the slot the getter is not reading, then points the flag at it, so writes alternate
 * between slot 1 and slot 2. The title and zibao_params fields are plain public fields outside
 * this scheme.
 */
using System.Collections;
namespace entity{
/// <summary>
/// No property touches another's flag or slots, so properties can be set in any order and a record
/// can be filled partly, with the unset ones reading as 0.
/// </summary>
public class BeastBase {
    /// <summary>
    /// Trace: a new instance reads 0; setting 5 moves the flag from 0 to 1 and stores 5 ^ KEY in
    /// _id_1, which the getter turns back into 5 because XOR with the same key twice cancels out;
    /// setting 7 moves the flag to 2 and fills _id_2; setting 9 sees flag 2, which is not 1, and
    /// goes back to _id_1.
    /// </summary>
    public int id {
        get {
            // Flag 0 means never written; the slots are not consulted here, so the result does not
            // depend on KEY.
            if (_id_flag == 0) {
                return 0;
            }
            // A flag of 2 falls through to slot 2; the setter only ever assigns 1 or 2.
            if (_id_flag == 1) {
                return _id_1 ^ DataEncoder.KEY;
            }
            return _id_2 ^ DataEncoder.KEY;
        }
        set {
            // Testing != 1 rather than == 0 sends both the first write (flag 0) and any write
            // after a slot-2 write into slot 1, so the slot being overwritten is always the one
            // the getter is not currently reading.
            if (_id_flag != 1) {
                _id_flag = 1;
                _id_1 = value ^ DataEncoder.KEY;
            } else {
                // The earlier value stays in _id_1, but once the flag is 2 the getter no longer
                // reads it.
                _id_flag = 2;
                _id_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// Same two-slot XOR storage as id; writing 0 still moves the flag to 1 and stores 0 ^ KEY, so
    /// a written 0 and a never-written property both read back as 0 and cannot be told apart
    /// through the getter.
    /// </summary>
    public int res_id {
        get {
            if (_res_id_flag == 0) {
                return 0;
            }
            if (_res_id_flag == 1) {
                return _res_id_1 ^ DataEncoder.KEY;
            }
            return _res_id_2 ^ DataEncoder.KEY;
        }
        set {
            if (_res_id_flag != 1) {
                _res_id_flag = 1;
                _res_id_1 = value ^ DataEncoder.KEY;
            } else {
                _res_id_flag = 2;
                _res_id_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// Floats use scaling instead of XOR: the setter stores value / DataEncoder.SCALE and the
    /// getter multiplies by SCALE, so a read returns the written value after two float roundings,
    /// which need not match it bit for bit.
    /// </summary>
    public float model_times {
        get {
            if (_model_times_flag == 0) {
                // 0f for a float that was never written, returned without touching SCALE.
                return 0f;
            }
            if (_model_times_flag == 1) {
                return _model_times_1 * DataEncoder.SCALE;
            }
            return _model_times_2 * DataEncoder.SCALE;
        }
        set {
            if (_model_times_flag != 1) {
                _model_times_flag = 1;
                // The division happens at write time, and reads only multiply, so each slot holds
                // the scaled form from the moment it is set.
                _model_times_1 = value / DataEncoder.SCALE;
            } else {
                _model_times_flag = 2;
                _model_times_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// Two writes of 1.5f and then 2f leave _body_size_1 holding 1.5f / SCALE and _body_size_2
    /// holding 2f / SCALE with the flag at 2, so reads return about 2f.
    /// </summary>
    public float body_size {
        get {
            if (_body_size_flag == 0) {
                return 0f;
            }
            if (_body_size_flag == 1) {
                return _body_size_1 * DataEncoder.SCALE;
            }
            return _body_size_2 * DataEncoder.SCALE;
        }
        set {
            if (_body_size_flag != 1) {
                _body_size_flag = 1;
                _body_size_1 = value / DataEncoder.SCALE;
            } else {
                _body_size_flag = 2;
                _body_size_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// Negative ints round-trip exactly because XOR works on all 32 bits: -1 is stored as ~KEY and
    /// read back as -1.
    /// </summary>
    public int sort_id {
        get {
            if (_sort_id_flag == 0) {
                return 0;
            }
            if (_sort_id_flag == 1) {
                // Reading never changes the flag, so any number of reads between two writes return
                // the same value.
                return _sort_id_1 ^ DataEncoder.KEY;
            }
            return _sort_id_2 ^ DataEncoder.KEY;
        }
        set {
            if (_sort_id_flag != 1) {
                _sort_id_flag = 1;
                _sort_id_1 = value ^ DataEncoder.KEY;
            } else {
                _sort_id_flag = 2;
                _sort_id_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// skill_id1 and skill_id2 each have their own flag and slots, so writing one never changes
    /// what the other returns.
    /// </summary>
    public int skill_id1 {
        get {
            if (_skill_id1_flag == 0) {
                return 0;
            }
            if (_skill_id1_flag == 1) {
                return _skill_id1_1 ^ DataEncoder.KEY;
            }
            return _skill_id1_2 ^ DataEncoder.KEY;
        }
        set {
            if (_skill_id1_flag != 1) {
                _skill_id1_flag = 1;
                _skill_id1_1 = value ^ DataEncoder.KEY;
            } else {
                _skill_id1_flag = 2;
                _skill_id1_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    public int skill_id2 {
        get {
            if (_skill_id2_flag == 0) {
                return 0;
            }
            if (_skill_id2_flag == 1) {
                return _skill_id2_1 ^ DataEncoder.KEY;
            }
            return _skill_id2_2 ^ DataEncoder.KEY;
        }
        set {
            if (_skill_id2_flag != 1) {
                _skill_id2_flag = 1;
                _skill_id2_1 = value ^ DataEncoder.KEY;
            } else {
                _skill_id2_flag = 2;
                _skill_id2_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// Stored and returned as an int; the getter returns whatever int was last written, with no
    /// clamping to 0 or 1.
    /// </summary>
    public int is_follow {
        get {
            if (_is_follow_flag == 0) {
                return 0;
            }
            if (_is_follow_flag == 1) {
                return _is_follow_1 ^ DataEncoder.KEY;
            }
            return _is_follow_2 ^ DataEncoder.KEY;
        }
        set {
            if (_is_follow_flag != 1) {
                _is_follow_flag = 1;
                _is_follow_1 = value ^ DataEncoder.KEY;
            } else {
                _is_follow_flag = 2;
                _is_follow_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// speed and the float properties after it, through kill_force_radix, repeat the model_times
    /// pattern with only the flag and slot names changed, so any change to the scheme has to be
    /// made in each of them.
    /// </summary>
    public float speed {
        get {
            if (_speed_flag == 0) {
                return 0f;
            }
            if (_speed_flag == 1) {
                return _speed_1 * DataEncoder.SCALE;
            }
            return _speed_2 * DataEncoder.SCALE;
        }
        set {
            if (_speed_flag != 1) {
                _speed_flag = 1;
                _speed_1 = value / DataEncoder.SCALE;
            } else {
                _speed_flag = 2;
                _speed_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// A negative or zero value written here is stored as it is after scaling; the setter checks no
    /// range.
    /// </summary>
    public float hp_radix {
        get {
            if (_hp_radix_flag == 0) {
                return 0f;
            }
            if (_hp_radix_flag == 1) {
                return _hp_radix_1 * DataEncoder.SCALE;
            }
            return _hp_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_hp_radix_flag != 1) {
                _hp_radix_flag = 1;
                _hp_radix_1 = value / DataEncoder.SCALE;
            } else {
                _hp_radix_flag = 2;
                _hp_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// A third write goes back to slot 1: writes of 10, 20 and 30 leave the flag at 1,
    /// _attack_radix_1 holding 30 / SCALE and the older 20 / SCALE still in slot 2.
    /// </summary>
    public float attack_radix {
        get {
            if (_attack_radix_flag == 0) {
                return 0f;
            }
            if (_attack_radix_flag == 1) {
                return _attack_radix_1 * DataEncoder.SCALE;
            }
            return _attack_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_attack_radix_flag != 1) {
                _attack_radix_flag = 1;
                _attack_radix_1 = value / DataEncoder.SCALE;
            } else {
                _attack_radix_flag = 2;
                _attack_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float defence_phy_radix {
        get {
            if (_defence_phy_radix_flag == 0) {
                return 0f;
            }
            if (_defence_phy_radix_flag == 1) {
                // The flag decides which slot is read, not which slot was written most recently by
                // position, so both slots may hold values while only one is live.
                return _defence_phy_radix_1 * DataEncoder.SCALE;
            }
            return _defence_phy_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_defence_phy_radix_flag != 1) {
                _defence_phy_radix_flag = 1;
                _defence_phy_radix_1 = value / DataEncoder.SCALE;
            } else {
                _defence_phy_radix_flag = 2;
                _defence_phy_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float defence_magic_radix {
        get {
            if (_defence_magic_radix_flag == 0) {
                return 0f;
            }
            if (_defence_magic_radix_flag == 1) {
                return _defence_magic_radix_1 * DataEncoder.SCALE;
            }
            return _defence_magic_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_defence_magic_radix_flag != 1) {
                _defence_magic_radix_flag = 1;
                _defence_magic_radix_1 = value / DataEncoder.SCALE;
            } else {
                _defence_magic_radix_flag = 2;
                _defence_magic_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float dodge_radix {
        get {
            if (_dodge_radix_flag == 0) {
                return 0f;
            }
            if (_dodge_radix_flag == 1) {
                return _dodge_radix_1 * DataEncoder.SCALE;
            }
            return _dodge_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_dodge_radix_flag != 1) {
                _dodge_radix_flag = 1;
                _dodge_radix_1 = value / DataEncoder.SCALE;
            } else {
                _dodge_radix_flag = 2;
                _dodge_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// The getter reads the live slot on every call; no decoded copy is cached, so each read
    /// repeats the multiplication.
    /// </summary>
    public float critical_hit_radix {
        get {
            if (_critical_hit_radix_flag == 0) {
                return 0f;
            }
            if (_critical_hit_radix_flag == 1) {
                return _critical_hit_radix_1 * DataEncoder.SCALE;
            }
            return _critical_hit_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_critical_hit_radix_flag != 1) {
                _critical_hit_radix_flag = 1;
                _critical_hit_radix_1 = value / DataEncoder.SCALE;
            } else {
                _critical_hit_radix_flag = 2;
                _critical_hit_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float parry_radix {
        get {
            if (_parry_radix_flag == 0) {
                return 0f;
            }
            if (_parry_radix_flag == 1) {
                return _parry_radix_1 * DataEncoder.SCALE;
            }
            return _parry_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_parry_radix_flag != 1) {
                _parry_radix_flag = 1;
                _parry_radix_1 = value / DataEncoder.SCALE;
            } else {
                _parry_radix_flag = 2;
                _parry_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// addi_harm_perc_radix and addi_harm_radix are separate properties with separate slots;
    /// nothing here links or combines them.
    /// </summary>
    public float addi_harm_perc_radix {
        get {
            if (_addi_harm_perc_radix_flag == 0) {
                return 0f;
            }
            if (_addi_harm_perc_radix_flag == 1) {
                return _addi_harm_perc_radix_1 * DataEncoder.SCALE;
            }
            return _addi_harm_perc_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_addi_harm_perc_radix_flag != 1) {
                _addi_harm_perc_radix_flag = 1;
                _addi_harm_perc_radix_1 = value / DataEncoder.SCALE;
            } else {
                _addi_harm_perc_radix_flag = 2;
                _addi_harm_perc_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float addi_harm_radix {
        get {
            if (_addi_harm_radix_flag == 0) {
                return 0f;
            }
            if (_addi_harm_radix_flag == 1) {
                return _addi_harm_radix_1 * DataEncoder.SCALE;
            }
            return _addi_harm_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_addi_harm_radix_flag != 1) {
                _addi_harm_radix_flag = 1;
                _addi_harm_radix_1 = value / DataEncoder.SCALE;
            } else {
                _addi_harm_radix_flag = 2;
                _addi_harm_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// Setting the same value twice still moves the flag from 1 to 2 and fills the other slot,
    /// while the getter result stays the same.
    /// </summary>
    public float reduce_harm_perc_radix {
        get {
            if (_reduce_harm_perc_radix_flag == 0) {
                return 0f;
            }
            if (_reduce_harm_perc_radix_flag == 1) {
                return _reduce_harm_perc_radix_1 * DataEncoder.SCALE;
            }
            return _reduce_harm_perc_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_reduce_harm_perc_radix_flag != 1) {
                _reduce_harm_perc_radix_flag = 1;
                _reduce_harm_perc_radix_1 = value / DataEncoder.SCALE;
            } else {
                _reduce_harm_perc_radix_flag = 2;
                _reduce_harm_perc_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float reduce_harm_radix {
        get {
            if (_reduce_harm_radix_flag == 0) {
                return 0f;
            }
            if (_reduce_harm_radix_flag == 1) {
                return _reduce_harm_radix_1 * DataEncoder.SCALE;
            }
            return _reduce_harm_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_reduce_harm_radix_flag != 1) {
                _reduce_harm_radix_flag = 1;
                _reduce_harm_radix_1 = value / DataEncoder.SCALE;
            } else {
                _reduce_harm_radix_flag = 2;
                _reduce_harm_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// NaN written here reads back as NaN, since neither the division nor the multiplication
    /// filters it.
    /// </summary>
    public float douzhi_radix {
        get {
            if (_douzhi_radix_flag == 0) {
                return 0f;
            }
            if (_douzhi_radix_flag == 1) {
                return _douzhi_radix_1 * DataEncoder.SCALE;
            }
            return _douzhi_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_douzhi_radix_flag != 1) {
                _douzhi_radix_flag = 1;
                _douzhi_radix_1 = value / DataEncoder.SCALE;
            } else {
                _douzhi_radix_flag = 2;
                _douzhi_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    public float luck_radix {
        get {
            if (_luck_radix_flag == 0) {
                return 0f;
            }
            if (_luck_radix_flag == 1) {
                return _luck_radix_1 * DataEncoder.SCALE;
            }
            return _luck_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_luck_radix_flag != 1) {
                _luck_radix_flag = 1;
                _luck_radix_1 = value / DataEncoder.SCALE;
            } else {
                _luck_radix_flag = 2;
                _luck_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// The last float property; its flag and slots follow the same 0, 1, 2 rotation as the others.
    /// </summary>
    public float kill_force_radix {
        get {
            if (_kill_force_radix_flag == 0) {
                return 0f;
            }
            if (_kill_force_radix_flag == 1) {
                return _kill_force_radix_1 * DataEncoder.SCALE;
            }
            return _kill_force_radix_2 * DataEncoder.SCALE;
        }
        set {
            if (_kill_force_radix_flag != 1) {
                _kill_force_radix_flag = 1;
                _kill_force_radix_1 = value / DataEncoder.SCALE;
            } else {
                _kill_force_radix_flag = 2;
                _kill_force_radix_2 = value / DataEncoder.SCALE;
            }
        }
    }
    /// <summary>
    /// XOR storage like id; the getter returns exactly the int that was written, with no
    /// conversion.
    /// </summary>
    public int dead_delay_ms {
        get {
            if (_dead_delay_ms_flag == 0) {
                return 0;
            }
            if (_dead_delay_ms_flag == 1) {
                return _dead_delay_ms_1 ^ DataEncoder.KEY;
            }
            return _dead_delay_ms_2 ^ DataEncoder.KEY;
        }
        set {
            if (_dead_delay_ms_flag != 1) {
                _dead_delay_ms_flag = 1;
                _dead_delay_ms_1 = value ^ DataEncoder.KEY;
            } else {
                _dead_delay_ms_flag = 2;
                _dead_delay_ms_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// Another XOR-stored int; values from int.MinValue to int.MaxValue all round-trip unchanged.
    /// </summary>
    public int distance_del {
        get {
            if (_distance_del_flag == 0) {
                return 0;
            }
            if (_distance_del_flag == 1) {
                return _distance_del_1 ^ DataEncoder.KEY;
            }
            return _distance_del_2 ^ DataEncoder.KEY;
        }
        set {
            if (_distance_del_flag != 1) {
                _distance_del_flag = 1;
                _distance_del_1 = value ^ DataEncoder.KEY;
            } else {
                _distance_del_flag = 2;
                _distance_del_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// The last property with encoded storage; writes alternate between _texiao_id_1 and
    /// _texiao_id_2 like the others.
    /// </summary>
    public int texiao_id {
        get {
            if (_texiao_id_flag == 0) {
                return 0;
            }
            if (_texiao_id_flag == 1) {
                return _texiao_id_1 ^ DataEncoder.KEY;
            }
            return _texiao_id_2 ^ DataEncoder.KEY;
        }
        set {
            if (_texiao_id_flag != 1) {
                _texiao_id_flag = 1;
                _texiao_id_1 = value ^ DataEncoder.KEY;
            } else {
                _texiao_id_flag = 2;
                _texiao_id_2 = value ^ DataEncoder.KEY;
            }
        }
    }
    /// <summary>
    /// Plain public field, stored as given and null until assigned, unlike the properties above.
    /// </summary>
    public string title;
    /// <summary>
    /// Hashtable reference that is null until a caller assigns one; nothing in this class creates
    /// or reads it.
    /// </summary>
    public Hashtable zibao_params;
    /// <summary>
    /// Slot-1 storage for each property, in encoded form (XOR for ints, divided by SCALE for
    /// floats); read only while the matching flag is 1.
    /// </summary>
    private int _id_1;
    private int _res_id_1;
    private float _model_times_1;
    private float _body_size_1;
    private int _sort_id_1;
    private int _skill_id1_1;
    private int _skill_id2_1;
    private int _is_follow_1;
    private float _speed_1;
    private float _hp_radix_1;
    private float _attack_radix_1;
    private float _defence_phy_radix_1;
    private float _defence_magic_radix_1;
    private float _dodge_radix_1;
    private float _critical_hit_radix_1;
    private float _parry_radix_1;
    private float _addi_harm_perc_radix_1;
    private float _addi_harm_radix_1;
    private float _reduce_harm_perc_radix_1;
    private float _reduce_harm_radix_1;
    private float _douzhi_radix_1;
    private float _luck_radix_1;
    private float _kill_force_radix_1;
    private int _dead_delay_ms_1;
    private int _distance_del_1;
    private int _texiao_id_1;
    /// <summary>
    /// Slot-2 storage, read only while the matching flag is 2; after a write goes back to slot 1 it
    /// still holds the older encoded value.
    /// </summary>
    private int _id_2;
    private int _res_id_2;
    private float _model_times_2;
    private float _body_size_2;
    private int _sort_id_2;
    private int _skill_id1_2;
    private int _skill_id2_2;
    private int _is_follow_2;
    private float _speed_2;
    private float _hp_radix_2;
    private float _attack_radix_2;
    private float _defence_phy_radix_2;
    private float _defence_magic_radix_2;
    private float _dodge_radix_2;
    private float _critical_hit_radix_2;
    private float _parry_radix_2;
    private float _addi_harm_perc_radix_2;
    private float _addi_harm_radix_2;
    private float _reduce_harm_perc_radix_2;
    private float _reduce_harm_radix_2;
    private float _douzhi_radix_2;
    private float _luck_radix_2;
    private float _kill_force_radix_2;
    private int _dead_delay_ms_2;
    private int _distance_del_2;
    private int _texiao_id_2;
    /// <summary>
    /// One flag for each of the 26 properties: 0 unwritten, 1 read slot 1, 2 read slot 2; the
    /// explicit = 0 matches the byte default, so every new instance reads all properties as 0.
    /// </summary>
    private byte _id_flag = 0;
    private byte _res_id_flag = 0;
    private byte _model_times_flag = 0;
    private byte _body_size_flag = 0;
    private byte _sort_id_flag = 0;
    private byte _skill_id1_flag = 0;
    private byte _skill_id2_flag = 0;
    private byte _is_follow_flag = 0;
    private byte _speed_flag = 0;
    private byte _hp_radix_flag = 0;
    private byte _attack_radix_flag = 0;
    private byte _defence_phy_radix_flag = 0;
    private byte _defence_magic_radix_flag = 0;
    private byte _dodge_radix_flag = 0;
    private byte _critical_hit_radix_flag = 0;
    private byte _parry_radix_flag = 0;
    private byte _addi_harm_perc_radix_flag = 0;
    private byte _addi_harm_radix_flag = 0;
    private byte _reduce_harm_perc_radix_flag = 0;
    private byte _reduce_harm_radix_flag = 0;
    private byte _douzhi_radix_flag = 0;
    private byte _luck_radix_flag = 0;
    private byte _kill_force_radix_flag = 0;
    private byte _dead_delay_ms_flag = 0;
    private byte _distance_del_flag = 0;
    private byte _texiao_id_flag = 0;
}
}
