/*
 * Holds one row of buffer table data as a flat record. Seven public fields, six strings and one
 * Hashtable, are kept exactly as assigned. Every int property stores its value XORed with
 * DataEncoder.KEY, every float property stores it divided by DataEncoder.SCALE, and each getter
 * applies the inverse. Each property has two backing slots and a flag byte: a write goes to the
 * slot the flag does not name and then points the flag at it, and a flag of 0 means never written,
 * so the getter returns 0. The properties share no state, so they can be set and read in any
 * order.
 */
using System.Collections;
using UnityEngine;

using entity;

namespace entity
{
//buffer_base Buffer表
public class BufferBase
{
    /// <summary>
    /// First of the two slots for id. Only _id_flag decides which slot is current; the other slot
    /// keeps the stored form from the write before, or 0 if there was none.
    /// </summary>
    private int _id_1;
    private int _id_2;
    /// <summary>
    /// State of id: 0 before any write, 1 when _id_1 is current, 2 when _id_2 is current. Only the
    /// setter changes it, and only to 1 or 2, so once written the property never reads as unset
    /// again.
    /// </summary>
    private byte _id_flag;

    /// <summary>
    /// The round trip relies on XOR being its own inverse. The setter stores v ^ KEY and the getter
    /// returns (v ^ KEY) ^ KEY, which is v again for any int, negatives included. An instance that
    /// never had id assigned reads 0 without touching either slot.
    /// </summary>
    public int id
    {
        // NoInlining keeps the JIT from inlining this accessor, so each read or write of id runs
        // as a separate method call. Every accessor in the class carries the same attribute.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _id_flag == 0 ? 0 : ((_id_flag == 1 ? _id_1 : _id_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            // Alternation trace from a fresh object: setting 5 writes slot 1 and sets flag 1.
            // Setting 7 sees flag 1, writes slot 2 and sets flag 2. Setting 9 sees flag 2, takes
            // the else branch, and writes slot 1 with flag 1 again.
            if (_id_flag == 1)
            {
                _id_2 = value ^ DataEncoder.KEY;
                _id_flag = 2;
            }
            else
            {
                // The else branch covers both flag 0 and flag 2, which is why the first write
                // always lands in slot 1.
                _id_1 = value ^ DataEncoder.KEY;
                _id_flag = 1;
            }
        }
    }
	/// <summary>
	/// Plain reference field with no encoding. It is null until assigned, unlike the properties,
	/// which read 0 when unset.
	/// </summary>
	public string 			 title;

    private int _sort_id_1;
    private int _sort_id_2;
    private byte _sort_id_flag;

    /// <summary>
    /// Uses the same two-slot scheme as id but with its own flag, so writing sort_id never moves
    /// id's flag. A record can have some properties set while others still read 0.
    /// </summary>
    public int sort_id
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _sort_id_flag == 0 ? 0 : ((_sort_id_flag == 1 ? _sort_id_1 : _sort_id_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_sort_id_flag == 1)
            {
                _sort_id_2 = value ^ DataEncoder.KEY;
                _sort_id_flag = 2;
            }
            else
            {
                _sort_id_1 = value ^ DataEncoder.KEY;
                _sort_id_flag = 1;
            }
        }
    }
    private int _level_1;
    private int _level_2;
    private byte _level_flag;

    /// <summary>
    /// Any int, including 0 and negative values, round-trips unchanged. A stored 0 and a never-set
    /// level both read as 0, so the getter cannot tell them apart.
    /// </summary>
    public int level
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _level_flag == 0 ? 0 : ((_level_flag == 1 ? _level_1 : _level_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_level_flag == 1)
            {
                _level_2 = value ^ DataEncoder.KEY;
                _level_flag = 2;
            }
            else
            {
                _level_1 = value ^ DataEncoder.KEY;
                _level_flag = 1;
            }
        }
    }
    private int _effect_id_1;
    private int _effect_id_2;
    private byte _effect_id_flag;

    /// <summary>
    /// After two writes the read comes from slot 2. For example, setting 3 then 4 leaves
    /// _effect_id_flag at 2 and the getter returns 4 from _effect_id_2.
    /// </summary>
    public int effect_id
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _effect_id_flag == 0 ? 0 : ((_effect_id_flag == 1 ? _effect_id_1 : _effect_id_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_effect_id_flag == 1)
            {
                _effect_id_2 = value ^ DataEncoder.KEY;
                _effect_id_flag = 2;
            }
            else
            {
                _effect_id_1 = value ^ DataEncoder.KEY;
                _effect_id_flag = 1;
            }
        }
    }
	/// <summary>
	/// Stored as given with no parsing or encoding; null until assigned.
	/// </summary>
	public string 			 effect_type;
    private float _effect_value_1;
    private float _effect_value_2;
    private byte _effect_value_flag;

    /// <summary>
    /// Float variant of the scheme. The setter stores value / DataEncoder.SCALE and the getter
    /// multiplies the stored quotient by SCALE. The value read back therefore matches the
    /// assignment only up to float rounding of the divide and multiply. An unset property reads 0.
    /// </summary>
    public float effect_value
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _effect_value_flag == 0 ? 0 : ((_effect_value_flag == 1 ? _effect_value_1 : _effect_value_2) * DataEncoder.SCALE); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_effect_value_flag == 1)
            {
                _effect_value_2 = value / DataEncoder.SCALE;
                _effect_value_flag = 2;
            }
            else
            {
                _effect_value_1 = value / DataEncoder.SCALE;
                _effect_value_flag = 1;
            }
        }
    }
    private float _effect_value2_1;
    private float _effect_value2_2;
    private byte _effect_value2_flag;

    /// <summary>
    /// Has its own slots and flag, separate from effect_value, so assigning one of the two never
    /// changes what the other returns.
    /// </summary>
    public float effect_value2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _effect_value2_flag == 0 ? 0 : ((_effect_value2_flag == 1 ? _effect_value2_1 : _effect_value2_2) * DataEncoder.SCALE); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_effect_value2_flag == 1)
            {
                _effect_value2_2 = value / DataEncoder.SCALE;
                _effect_value2_flag = 2;
            }
            else
            {
                _effect_value2_1 = value / DataEncoder.SCALE;
                _effect_value2_flag = 1;
            }
        }
    }
	/// <summary>
	/// Untyped Hashtable kept as is. Its keys and values are object, so readers must cast them, and
	/// the field is null until assigned.
	/// </summary>
	public System.Collections.Hashtable effect_value_ext;
    private int _duration_1;
    private int _duration_2;
    private byte _duration_flag;

    /// <summary>
    /// No range check is made: zero and negative ints are stored and returned as given.
    /// </summary>
    public int duration
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _duration_flag == 0 ? 0 : ((_duration_flag == 1 ? _duration_1 : _duration_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_duration_flag == 1)
            {
                _duration_2 = value ^ DataEncoder.KEY;
                _duration_flag = 2;
            }
            else
            {
                _duration_1 = value ^ DataEncoder.KEY;
                _duration_flag = 1;
            }
        }
    }
    private int _cd_time_1;
    private int _cd_time_2;
    private byte _cd_time_flag;

    /// <summary>
    /// Each write flips cd_time between _cd_time_1 and _cd_time_2. Reading twice without a write in
    /// between returns the same value, because only the setter moves the flag.
    /// </summary>
    public int cd_time
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _cd_time_flag == 0 ? 0 : ((_cd_time_flag == 1 ? _cd_time_1 : _cd_time_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_cd_time_flag == 1)
            {
                _cd_time_2 = value ^ DataEncoder.KEY;
                _cd_time_flag = 2;
            }
            else
            {
                _cd_time_1 = value ^ DataEncoder.KEY;
                _cd_time_flag = 1;
            }
        }
    }
    private int _freq_msec_1;
    private int _freq_msec_2;
    private byte _freq_msec_flag;

    /// <summary>
    /// The accessors do no validation, so a value of 0 or less is stored and returned unchanged.
    /// </summary>
    public int freq_msec
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _freq_msec_flag == 0 ? 0 : ((_freq_msec_flag == 1 ? _freq_msec_1 : _freq_msec_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_freq_msec_flag == 1)
            {
                _freq_msec_2 = value ^ DataEncoder.KEY;
                _freq_msec_flag = 2;
            }
            else
            {
                _freq_msec_1 = value ^ DataEncoder.KEY;
                _freq_msec_flag = 1;
            }
        }
    }
    private int _is_formula_1;
    private int _is_formula_2;
    private byte _is_formula_flag;

    /// <summary>
    /// Held as an int rather than a bool, so any integer round-trips, not only 0 and 1. An unset
    /// value reads 0.
    /// </summary>
    public int is_formula
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _is_formula_flag == 0 ? 0 : ((_is_formula_flag == 1 ? _is_formula_1 : _is_formula_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_is_formula_flag == 1)
            {
                _is_formula_2 = value ^ DataEncoder.KEY;
                _is_formula_flag = 2;
            }
            else
            {
                _is_formula_1 = value ^ DataEncoder.KEY;
                _is_formula_flag = 1;
            }
        }
    }
	/// <summary>
	/// Plain string returned exactly as assigned; this class does no splitting or parsing of it.
	/// </summary>
	public string 			 texiao_ids;
	/// <summary>
	/// Plain string like texiao_ids, with no encoding and null by default.
	/// </summary>
	public string 			 attch_dots;
    private int _picture_1;
    private int _picture_2;
    private byte _picture_flag;

    /// <summary>
    /// Same XOR and two-slot storage as the other int properties. Its flag is independent of
    /// big_picture's.
    /// </summary>
    public int picture
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _picture_flag == 0 ? 0 : ((_picture_flag == 1 ? _picture_1 : _picture_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_picture_flag == 1)
            {
                _picture_2 = value ^ DataEncoder.KEY;
                _picture_flag = 2;
            }
            else
            {
                _picture_1 = value ^ DataEncoder.KEY;
                _picture_flag = 1;
            }
        }
    }
    private int _big_picture_1;
    private int _big_picture_2;
    private byte _big_picture_flag;

    /// <summary>
    /// Setting big_picture leaves picture untouched. Each property alternates its own pair of
    /// slots.
    /// </summary>
    public int big_picture
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _big_picture_flag == 0 ? 0 : ((_big_picture_flag == 1 ? _big_picture_1 : _big_picture_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_big_picture_flag == 1)
            {
                _big_picture_2 = value ^ DataEncoder.KEY;
                _big_picture_flag = 2;
            }
            else
            {
                _big_picture_1 = value ^ DataEncoder.KEY;
                _big_picture_flag = 1;
            }
        }
    }
    private int _is_debuffer_1;
    private int _is_debuffer_2;
    private byte _is_debuffer_flag;

    /// <summary>
    /// Int rather than bool, like is_formula, so any integer set here is returned unchanged.
    /// </summary>
    public int is_debuffer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _is_debuffer_flag == 0 ? 0 : ((_is_debuffer_flag == 1 ? _is_debuffer_1 : _is_debuffer_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_is_debuffer_flag == 1)
            {
                _is_debuffer_2 = value ^ DataEncoder.KEY;
                _is_debuffer_flag = 2;
            }
            else
            {
                _is_debuffer_1 = value ^ DataEncoder.KEY;
                _is_debuffer_flag = 1;
            }
        }
    }
    private int _is_dead_del_1;
    private int _is_dead_del_2;
    private byte _is_dead_del_flag;

    /// <summary>
    /// Unset reads 0. Setting 1 writes _is_dead_del_1 and flag 1; a later 0 goes to _is_dead_del_2
    /// with flag 2 and reads 0.
    /// </summary>
    public int is_dead_del
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _is_dead_del_flag == 0 ? 0 : ((_is_dead_del_flag == 1 ? _is_dead_del_1 : _is_dead_del_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_is_dead_del_flag == 1)
            {
                _is_dead_del_2 = value ^ DataEncoder.KEY;
                _is_dead_del_flag = 2;
            }
            else
            {
                _is_dead_del_1 = value ^ DataEncoder.KEY;
                _is_dead_del_flag = 1;
            }
        }
    }
    private float _height_1;
    private float _height_2;
    private byte _height_flag;

    /// <summary>
    /// Float property using the divide-by-SCALE storage, so the read-back value is subject to float
    /// rounding like effect_value.
    /// </summary>
    public float height
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _height_flag == 0 ? 0 : ((_height_flag == 1 ? _height_1 : _height_2) * DataEncoder.SCALE); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_height_flag == 1)
            {
                _height_2 = value / DataEncoder.SCALE;
                _height_flag = 2;
            }
            else
            {
                _height_1 = value / DataEncoder.SCALE;
                _height_flag = 1;
            }
        }
    }
    private int _attach_res_id_1;
    private int _attach_res_id_2;
    private byte _attach_res_id_flag;

    /// <summary>
    /// Int with XOR storage. No lookup or existence check happens here; the property only stores
    /// and returns the number.
    /// </summary>
    public int attach_res_id
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _attach_res_id_flag == 0 ? 0 : ((_attach_res_id_flag == 1 ? _attach_res_id_1 : _attach_res_id_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_attach_res_id_flag == 1)
            {
                _attach_res_id_2 = value ^ DataEncoder.KEY;
                _attach_res_id_flag = 2;
            }
            else
            {
                _attach_res_id_1 = value ^ DataEncoder.KEY;
                _attach_res_id_flag = 1;
            }
        }
    }
    private float _model_times_1;
    private float _model_times_2;
    private byte _model_times_flag;

    /// <summary>
    /// Float stored as value / DataEncoder.SCALE in alternating slots. The getter multiplies by
    /// SCALE, and an unset value reads 0.
    /// </summary>
    public float model_times
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _model_times_flag == 0 ? 0 : ((_model_times_flag == 1 ? _model_times_1 : _model_times_2) * DataEncoder.SCALE); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_model_times_flag == 1)
            {
                _model_times_2 = value / DataEncoder.SCALE;
                _model_times_flag = 2;
            }
            else
            {
                _model_times_1 = value / DataEncoder.SCALE;
                _model_times_flag = 1;
            }
        }
    }
    private int _target_id_1;
    private int _target_id_2;
    private byte _target_id_flag;

    /// <summary>
    /// Same alternating XOR storage; a third write returns to slot 1, as traced for id.
    /// </summary>
    public int target_id
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _target_id_flag == 0 ? 0 : ((_target_id_flag == 1 ? _target_id_1 : _target_id_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_target_id_flag == 1)
            {
                _target_id_2 = value ^ DataEncoder.KEY;
                _target_id_flag = 2;
            }
            else
            {
                _target_id_1 = value ^ DataEncoder.KEY;
                _target_id_flag = 1;
            }
        }
    }
    private int _is_bc_other_1;
    private int _is_bc_other_2;
    private byte _is_bc_other_flag;

    /// <summary>
    /// Int, not bool, so values other than 0 and 1 are kept as given.
    /// </summary>
    public int is_bc_other
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _is_bc_other_flag == 0 ? 0 : ((_is_bc_other_flag == 1 ? _is_bc_other_1 : _is_bc_other_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_is_bc_other_flag == 1)
            {
                _is_bc_other_2 = value ^ DataEncoder.KEY;
                _is_bc_other_flag = 2;
            }
            else
            {
                _is_bc_other_1 = value ^ DataEncoder.KEY;
                _is_bc_other_flag = 1;
            }
        }
    }
    private int _fight_text_id_1;
    private int _fight_text_id_2;
    private byte _fight_text_id_flag;

    /// <summary>
    /// Int with its own slot pair and flag, read back unchanged after any number of writes.
    /// </summary>
    public int fight_text_id
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _fight_text_id_flag == 0 ? 0 : ((_fight_text_id_flag == 1 ? _fight_text_id_1 : _fight_text_id_2) ^ DataEncoder.KEY); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            if (_fight_text_id_flag == 1)
            {
                _fight_text_id_2 = value ^ DataEncoder.KEY;
                _fight_text_id_flag = 2;
            }
            else
            {
                _fight_text_id_1 = value ^ DataEncoder.KEY;
                _fight_text_id_flag = 1;
            }
        }
    }
	/// <summary>
	/// Plain string field, kept as assigned and null until set.
	/// </summary>
	public string 			 tips;
	/// <summary>
	/// Last plain string field. Like the other reference fields it bypasses the encoding that all
	/// the numeric properties use.
	/// </summary>
	public string 			 intro;
}
}
