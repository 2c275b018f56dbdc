/*
 * Holds one skill's configuration record. Text, sound lists, sub-skill links and presentation data
 * are plain public fields. The 41 numeric properties are each backed by two slots and a flag byte.
 * A setter writes a transformed value into one slot and records that slot in the flag, and a
 * getter reverses the transform on the slot the flag names, returning zero while the flag is still
 * zero. Integers are XORed with DataEncoder.KEY and floats are divided by DataEncoder.SCALE. Clone
 * copies all of this state shallowly and gives only magic_effect its own copy.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace entity
{
    /// <summary>
    /// There is no constructor, so every flag starts at 0 and every numeric property reads as zero
    /// until it is assigned. Strings, arrays and object references start as null and are never
    /// filled in by this class.
    /// </summary>
    public class SkillBase
    {
        // effect_sort_id 的取值
        public static class EffectType
        {
            /// <summary>
            /// effect_sort_id is compared against these values. An unset effect_sort_id reads back
            /// as 0, so a record that never had it assigned looks the same as Harm.
            /// </summary>
            public const int Harm = 0;      // 伤害
            public const int Supply = 1;    // 补血
            public const int Relive = 2;    // 复活
            public const int Call = 3;      // 召唤物品 // value not fixed by the code
            public const int PayBuffer = 4; // 加buff // value not fixed by the code
            public const int Special = 5;   // 特殊效果 // value not fixed by the code
        }

        // move_type 的取值
        public static class MoveType
        {
            /// <summary>
            /// This const takes its value from SkillDefs.MOVE_TYPE_SHANYI at compile time and is
            /// meant to be compared with move_type. An unset move_type reads as 0, so it matches
            /// Warp only if that SkillDefs constant is also 0.
            /// </summary>
            public const int Warp = SkillDefs.MOVE_TYPE_SHANYI; // 瞬移（闪移）
        }

        /// <summary>
        /// These four fields and the reference fields near the end of the class are ordinary public
        /// fields, read and written as they are with no slot or flag. They may be null, and Clone
        /// shares them between copies instead of duplicating them.
        /// </summary>
        public string title;
        public string client_effect;
        public int[] attacker_sound_type;
        public string intro;
        /// <summary>
        /// This starts the first backing slot of each integer property. An integer slot holds the
        /// value XORed with DataEncoder.KEY, so reading the slot directly does not give the
        /// property's value.
        /// </summary>
        private int _id_1;
        private int _parent_id_1;
        private int _group_id_1;
        private int _open_level_1;
        private int _is_auto_get_1;
        private int _prof_1;
        private int _slot_pos_1;
        private int _priority_1;
        private int _order_by_1;
        private int _parent_sort_id_1;
        private int _sort_id_1;
        private int _effect_sort_id_1;
        private int _is_server_fight_1;
        private int _prof_faction_1;
        private int _picture_1;
        private int _owner_type_1;
        private int _is_lock_1;
        private int _target_id_1;
        private int _ch_num_1;
        /// <summary>
        /// Float slots such as this one hold the assigned value divided by DataEncoder.SCALE. The
        /// matching getter multiplies it back.
        /// </summary>
        private float _distance_1;
        private float _ai_distance_1;
        private int _yq_effect_sort_id_1;
        private int _move_type_1;
        private int _area_type_1;
        private float _area_radius_1;
        private float _area_length_1;
        private float _area_width_1;
        private float _target_move_dist_1;
        private float _self_move_dist_1;
        private float _self_slow_move_dist_1;
        private int _self_cool_msec_1;
        private int _play_cool_msec_1;
        private int _sound_id_1;
        private int _female_sound_id_1;
        private int _talk_id_1;
        private int _lianji_num_1;
        private float _fc_coeff_1;
        private int _duration_1;
        private int _interval_1;
        private int _broadcast_1;
        private int _is_dead_when_use_1;
        /// <summary>
        /// This starts the second backing slot set, which mirrors the first set field by field. A
        /// setter writes here only when the flag is already 1. The slot the flag does not point at
        /// holds an older value or its default of zero.
        /// </summary>
        private int _id_2;
        private int _parent_id_2;
        private int _group_id_2;
        private int _open_level_2;
        private int _is_auto_get_2;
        private int _prof_2;
        private int _slot_pos_2;
        private int _priority_2;
        private int _order_by_2;
        private int _parent_sort_id_2;
        private int _sort_id_2;
        private int _effect_sort_id_2;
        private int _is_server_fight_2;
        private int _prof_faction_2;
        private int _picture_2;
        private int _owner_type_2;
        private int _is_lock_2;
        private int _target_id_2;
        private int _ch_num_2;
        private float _distance_2;
        private float _ai_distance_2;
        private int _yq_effect_sort_id_2;
        private int _move_type_2;
        private int _area_type_2;
        private float _area_radius_2;
        private float _area_length_2;
        private float _area_width_2;
        private float _target_move_dist_2;
        private float _self_move_dist_2;
        private float _self_slow_move_dist_2;
        private int _self_cool_msec_2;
        private int _play_cool_msec_2;
        private int _sound_id_2;
        private int _female_sound_id_2;
        private int _talk_id_2;
        private int _lianji_num_2;
        private float _fc_coeff_2;
        private int _duration_2;
        private int _interval_2;
        private int _broadcast_2;
        private int _is_dead_when_use_2;
        /// <summary>
        /// Each property has one flag byte: 0 means never assigned, 1 means the current value is in
        /// the _1 slot, and 2 means it is in the _2 slot. Only the setters change a flag, and Clone
        /// copies the flags together with the slots.
        /// </summary>
        private byte _id_flag;
        private byte _parent_id_flag;
        private byte _group_id_flag;
        private byte _open_level_flag;
        private byte _is_auto_get_flag;
        private byte _prof_flag;
        private byte _slot_pos_flag;
        private byte _priority_flag;
        private byte _order_by_flag;
        private byte _parent_sort_id_flag;
        private byte _sort_id_flag;
        private byte _effect_sort_id_flag;
        private byte _is_server_fight_flag;
        private byte _prof_faction_flag;
        private byte _picture_flag;
        private byte _owner_type_flag;
        private byte _is_lock_flag;
        private byte _target_id_flag;
        private byte _ch_num_flag;
        private byte _distance_flag;
        private byte _ai_distance_flag;
        private byte _yq_effect_sort_id_flag;
        private byte _move_type_flag;
        private byte _area_type_flag;
        private byte _area_radius_flag;
        private byte _area_length_flag;
        private byte _area_width_flag;
        private byte _target_move_dist_flag;
        private byte _self_move_dist_flag;
        private byte _self_slow_move_dist_flag;
        private byte _self_cool_msec_flag;
        private byte _play_cool_msec_flag;
        private byte _sound_id_flag;
        private byte _female_sound_id_flag;
        private byte _talk_id_flag;
        private byte _lianji_num_flag;
        private byte _fc_coeff_flag;
        private byte _duration_flag;
        private byte _interval_flag;
        private byte _broadcast_flag;
        private byte _is_dead_when_use_flag;

        /// <summary>
        /// Every int property below uses the same pattern as this one. Trace on a new object: a get
        /// returns 0. Set 7 stores 7^KEY in _id_1 and sets the flag to 1, so a get gives
        /// (7^KEY)^KEY = 7. Set 9 stores into _id_2 with flag 2, and a get gives 9. Set 4 goes back
        /// to _id_1 with flag 1.
        /// </summary>
        public int id
        {
            // NoInlining keeps each accessor as a separate method call, so the JIT does not copy
            // its body into callers. Every accessor in the class carries this attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This check is needed because a fresh slot holds 0, and decoding that slot would
                // give 0^KEY rather than 0. Checking the flag first makes an unassigned property
                // read as 0.
                if ((this._id_flag == 0))
                {
                    return 0;
                }
                if ((this._id_flag == 1))
                {
                    // XOR with the same key undoes itself. This returns exactly the int passed to
                    // the setter, negative values and int.MinValue included.
                    return (this._id_1 ^ DataEncoder.KEY);
                }
                // Any flag value other than 0 or 1 reads from here. The setters only ever produce
                // 2.
                return (this._id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A flag of 0 or 2 sends the write to slot 1, and a flag of 1 sends it to slot 2,
                // so each write goes to the other slot. Assigning 0 still moves the flag off 0,
                // and the getter then decodes 0 from the slot.
                if ((this._id_flag != 1))
                {
                    this._id_flag = 1;
                    this._id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._id_flag = 2;
                    this._id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// This property has its own trio: _parent_id_1, _parent_id_2 and _parent_id_flag. The
        /// getter and setter must name the same three fields. If they did not, a read would decode
        /// a slot the setter never wrote or ignore the flag the setter moved.
        /// </summary>
        public int parent_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._parent_id_flag == 0))
                {
                    return 0;
                }
                if ((this._parent_id_flag == 1))
                {
                    return (this._parent_id_1 ^ DataEncoder.KEY);
                }
                return (this._parent_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writing the same value twice still switches slots. The value read back does not
                // change, but the flag ends on the other side.
                if ((this._parent_id_flag != 1))
                {
                    this._parent_id_flag = 1;
                    this._parent_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._parent_id_flag = 2;
                    this._parent_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// group_id reads 0 until it is first assigned. After that it returns the last int written,
        /// whichever of its two slots holds it.
        /// </summary>
        public int group_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._group_id_flag == 0))
                {
                    return 0;
                }
                if ((this._group_id_flag == 1))
                {
                    return (this._group_id_1 ^ DataEncoder.KEY);
                }
                return (this._group_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._group_id_flag != 1))
                {
                    this._group_id_flag = 1;
                    this._group_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._group_id_flag = 2;
                    this._group_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// open_level has no range check. Negative or very large levels are stored and returned
        /// unchanged.
        /// </summary>
        public int open_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._open_level_flag == 0))
                {
                    return 0;
                }
                if ((this._open_level_flag == 1))
                {
                    return (this._open_level_1 ^ DataEncoder.KEY);
                }
                return (this._open_level_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._open_level_flag != 1))
                {
                    this._open_level_flag = 1;
                    this._open_level_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._open_level_flag = 2;
                    this._open_level_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// is_auto_get is stored as an int, not a bool. The getter returns exactly the number that
        /// was set, so a value such as 2 stays 2 and is not reduced to 1.
        /// </summary>
        public int is_auto_get
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._is_auto_get_flag == 0))
                {
                    return 0;
                }
                if ((this._is_auto_get_flag == 1))
                {
                    return (this._is_auto_get_1 ^ DataEncoder.KEY);
                }
                return (this._is_auto_get_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._is_auto_get_flag != 1))
                {
                    this._is_auto_get_flag = 1;
                    this._is_auto_get_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._is_auto_get_flag = 2;
                    this._is_auto_get_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// prof uses the id pattern with the _prof_ slots. A never-set prof and an explicit prof of
        /// 0 read back the same.
        /// </summary>
        public int prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._prof_flag == 0))
                {
                    return 0;
                }
                if ((this._prof_flag == 1))
                {
                    return (this._prof_1 ^ DataEncoder.KEY);
                }
                return (this._prof_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._prof_flag != 1))
                {
                    this._prof_flag = 1;
                    this._prof_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._prof_flag = 2;
                    this._prof_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// slot_pos uses the same pattern and has no bounds check. Any code that uses this value as
        /// an index must check the range itself.
        /// </summary>
        public int slot_pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._slot_pos_flag == 0))
                {
                    return 0;
                }
                if ((this._slot_pos_flag == 1))
                {
                    return (this._slot_pos_1 ^ DataEncoder.KEY);
                }
                return (this._slot_pos_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._slot_pos_flag != 1))
                {
                    this._slot_pos_flag = 1;
                    this._slot_pos_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._slot_pos_flag = 2;
                    this._slot_pos_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// priority reads 0 when unset, so an unassigned skill compares equal to one whose priority
        /// was explicitly set to 0.
        /// </summary>
        public int priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._priority_flag == 0))
                {
                    return 0;
                }
                if ((this._priority_flag == 1))
                {
                    return (this._priority_1 ^ DataEncoder.KEY);
                }
                return (this._priority_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._priority_flag != 1))
                {
                    this._priority_flag = 1;
                    this._priority_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._priority_flag = 2;
                    this._priority_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// order_by is an ordinary int stored in the id pattern. Sorting on it sees 0 for every
        /// record that never set it.
        /// </summary>
        public int order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._order_by_flag == 0))
                {
                    return 0;
                }
                if ((this._order_by_flag == 1))
                {
                    return (this._order_by_1 ^ DataEncoder.KEY);
                }
                return (this._order_by_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._order_by_flag != 1))
                {
                    this._order_by_flag = 1;
                    this._order_by_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._order_by_flag = 2;
                    this._order_by_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// parent_sort_id and sort_id below have separate slot trios. Assigning one never changes
        /// the other.
        /// </summary>
        public int parent_sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._parent_sort_id_flag == 0))
                {
                    return 0;
                }
                if ((this._parent_sort_id_flag == 1))
                {
                    return (this._parent_sort_id_1 ^ DataEncoder.KEY);
                }
                return (this._parent_sort_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._parent_sort_id_flag != 1))
                {
                    this._parent_sort_id_flag = 1;
                    this._parent_sort_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._parent_sort_id_flag = 2;
                    this._parent_sort_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// sort_id uses the same pattern as id. It reads 0 until it is set, then returns the last
        /// int written.
        /// </summary>
        public int sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._sort_id_flag == 0))
                {
                    return 0;
                }
                if ((this._sort_id_flag == 1))
                {
                    return (this._sort_id_1 ^ DataEncoder.KEY);
                }
                return (this._sort_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._sort_id_flag != 1))
                {
                    this._sort_id_flag = 1;
                    this._sort_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._sort_id_flag = 2;
                    this._sort_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// effect_sort_id holds one of the EffectType values by convention, but the setter accepts
        /// any int. When never set, the getter returns 0, which equals EffectType.Harm.
        /// </summary>
        public int effect_sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._effect_sort_id_flag == 0))
                {
                    return 0;
                }
                if ((this._effect_sort_id_flag == 1))
                {
                    return (this._effect_sort_id_1 ^ DataEncoder.KEY);
                }
                return (this._effect_sort_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._effect_sort_id_flag != 1))
                {
                    this._effect_sort_id_flag = 1;
                    this._effect_sort_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._effect_sort_id_flag = 2;
                    this._effect_sort_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// is_server_fight is an int flag stored in the id pattern. The getter returns the written
        /// number as it is, not normalised to 0 or 1.
        /// </summary>
        public int is_server_fight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._is_server_fight_flag == 0))
                {
                    return 0;
                }
                if ((this._is_server_fight_flag == 1))
                {
                    return (this._is_server_fight_1 ^ DataEncoder.KEY);
                }
                return (this._is_server_fight_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._is_server_fight_flag != 1))
                {
                    this._is_server_fight_flag = 1;
                    this._is_server_fight_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._is_server_fight_flag = 2;
                    this._is_server_fight_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// prof_faction has its own slot trio, independent of prof.
        /// </summary>
        public int prof_faction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._prof_faction_flag == 0))
                {
                    return 0;
                }
                if ((this._prof_faction_flag == 1))
                {
                    return (this._prof_faction_1 ^ DataEncoder.KEY);
                }
                return (this._prof_faction_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._prof_faction_flag != 1))
                {
                    this._prof_faction_flag = 1;
                    this._prof_faction_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._prof_faction_flag = 2;
                    this._prof_faction_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// picture is an int read back as written. It reads 0 until it is assigned.
        /// </summary>
        public int picture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._picture_flag == 0))
                {
                    return 0;
                }
                if ((this._picture_flag == 1))
                {
                    return (this._picture_1 ^ DataEncoder.KEY);
                }
                return (this._picture_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._picture_flag != 1))
                {
                    this._picture_flag = 1;
                    this._picture_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._picture_flag = 2;
                    this._picture_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// owner_type uses the same pattern and reads 0 until it is set.
        /// </summary>
        public int owner_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._owner_type_flag == 0))
                {
                    return 0;
                }
                if ((this._owner_type_flag == 1))
                {
                    return (this._owner_type_1 ^ DataEncoder.KEY);
                }
                return (this._owner_type_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._owner_type_flag != 1))
                {
                    this._owner_type_flag = 1;
                    this._owner_type_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._owner_type_flag = 2;
                    this._owner_type_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// is_lock is an int in the id pattern. Any nonzero value written is returned unchanged.
        /// </summary>
        public int is_lock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._is_lock_flag == 0))
                {
                    return 0;
                }
                if ((this._is_lock_flag == 1))
                {
                    return (this._is_lock_1 ^ DataEncoder.KEY);
                }
                return (this._is_lock_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._is_lock_flag != 1))
                {
                    this._is_lock_flag = 1;
                    this._is_lock_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._is_lock_flag = 2;
                    this._is_lock_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// target_id uses the id pattern. An unset target_id reads as 0.
        /// </summary>
        public int target_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._target_id_flag == 0))
                {
                    return 0;
                }
                if ((this._target_id_flag == 1))
                {
                    return (this._target_id_1 ^ DataEncoder.KEY);
                }
                return (this._target_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._target_id_flag != 1))
                {
                    this._target_id_flag = 1;
                    this._target_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._target_id_flag = 2;
                    this._target_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// ch_num uses the id pattern and has no range check on the stored count.
        /// </summary>
        public int ch_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._ch_num_flag == 0))
                {
                    return 0;
                }
                if ((this._ch_num_flag == 1))
                {
                    return (this._ch_num_1 ^ DataEncoder.KEY);
                }
                return (this._ch_num_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._ch_num_flag != 1))
                {
                    this._ch_num_flag = 1;
                    this._ch_num_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._ch_num_flag = 2;
                    this._ch_num_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// This is the first of 9 float properties that share one pattern. The setter stores value
        /// / DataEncoder.SCALE in the slot the flag selects, and the getter multiplies by
        /// DataEncoder.SCALE. Trace: set 3f, then a get gives (3f / SCALE) * SCALE, which is 3f up
        /// to float rounding. Slot switching works as for id.
        /// </summary>
        public float distance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unassigned float property returns 0f here, matching how the int properties
                // treat flag 0.
                if ((this._distance_flag == 0))
                {
                    return 0f;
                }
                if ((this._distance_flag == 1))
                {
                    // The multiplication undoes the setter's division. Both must use the same
                    // DataEncoder.SCALE, or every stored float would read back scaled.
                    return (this._distance_1 * DataEncoder.SCALE);
                }
                return (this._distance_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._distance_flag != 1))
                {
                    this._distance_flag = 1;
                    // The setter stores the quotient, not the value. Code that copies raw slots
                    // between objects must copy them unchanged and never rescale them.
                    this._distance_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._distance_flag = 2;
                    this._distance_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// ai_distance is a separate float from distance, with its own slots and flag. It uses the
        /// same divide-on-write and multiply-on-read.
        /// </summary>
        public float ai_distance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._ai_distance_flag == 0))
                {
                    return 0f;
                }
                if ((this._ai_distance_flag == 1))
                {
                    return (this._ai_distance_1 * DataEncoder.SCALE);
                }
                return (this._ai_distance_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._ai_distance_flag != 1))
                {
                    this._ai_distance_flag = 1;
                    this._ai_distance_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._ai_distance_flag = 2;
                    this._ai_distance_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// yq_effect_sort_id is an int in the id pattern and is independent of effect_sort_id. It
        /// reads 0 when unset.
        /// </summary>
        public int yq_effect_sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._yq_effect_sort_id_flag == 0))
                {
                    return 0;
                }
                if ((this._yq_effect_sort_id_flag == 1))
                {
                    return (this._yq_effect_sort_id_1 ^ DataEncoder.KEY);
                }
                return (this._yq_effect_sort_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._yq_effect_sort_id_flag != 1))
                {
                    this._yq_effect_sort_id_flag = 1;
                    this._yq_effect_sort_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._yq_effect_sort_id_flag = 2;
                    this._yq_effect_sort_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// move_type is compared with MoveType.Warp. An unset move_type reads as 0.
        /// </summary>
        public int move_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._move_type_flag == 0))
                {
                    return 0;
                }
                if ((this._move_type_flag == 1))
                {
                    return (this._move_type_1 ^ DataEncoder.KEY);
                }
                return (this._move_type_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._move_type_flag != 1))
                {
                    this._move_type_flag = 1;
                    this._move_type_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._move_type_flag = 2;
                    this._move_type_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// area_type is an int in the id pattern and reads 0 until it is set.
        /// </summary>
        public int area_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._area_type_flag == 0))
                {
                    return 0;
                }
                if ((this._area_type_flag == 1))
                {
                    return (this._area_type_1 ^ DataEncoder.KEY);
                }
                return (this._area_type_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._area_type_flag != 1))
                {
                    this._area_type_flag = 1;
                    this._area_type_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._area_type_flag = 2;
                    this._area_type_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// area_radius is a float scaled by DataEncoder.SCALE, like distance. It reads 0f until it
        /// is assigned.
        /// </summary>
        public float area_radius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._area_radius_flag == 0))
                {
                    return 0f;
                }
                if ((this._area_radius_flag == 1))
                {
                    return (this._area_radius_1 * DataEncoder.SCALE);
                }
                return (this._area_radius_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._area_radius_flag != 1))
                {
                    this._area_radius_flag = 1;
                    this._area_radius_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._area_radius_flag = 2;
                    this._area_radius_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// area_length uses the float pattern with its own slots and flag.
        /// </summary>
        public float area_length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._area_length_flag == 0))
                {
                    return 0f;
                }
                if ((this._area_length_flag == 1))
                {
                    return (this._area_length_1 * DataEncoder.SCALE);
                }
                return (this._area_length_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._area_length_flag != 1))
                {
                    this._area_length_flag = 1;
                    this._area_length_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._area_length_flag = 2;
                    this._area_length_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// area_width uses the float pattern. It is independent of area_length and area_radius.
        /// </summary>
        public float area_width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._area_width_flag == 0))
                {
                    return 0f;
                }
                if ((this._area_width_flag == 1))
                {
                    return (this._area_width_1 * DataEncoder.SCALE);
                }
                return (this._area_width_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._area_width_flag != 1))
                {
                    this._area_width_flag = 1;
                    this._area_width_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._area_width_flag = 2;
                    this._area_width_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// target_move_dist uses the float pattern and reads 0f when never set.
        /// </summary>
        public float target_move_dist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._target_move_dist_flag == 0))
                {
                    return 0f;
                }
                if ((this._target_move_dist_flag == 1))
                {
                    return (this._target_move_dist_1 * DataEncoder.SCALE);
                }
                return (this._target_move_dist_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._target_move_dist_flag != 1))
                {
                    this._target_move_dist_flag = 1;
                    this._target_move_dist_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._target_move_dist_flag = 2;
                    this._target_move_dist_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// self_move_dist uses the float pattern. Its slots are separate from target_move_dist.
        /// </summary>
        public float self_move_dist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._self_move_dist_flag == 0))
                {
                    return 0f;
                }
                if ((this._self_move_dist_flag == 1))
                {
                    return (this._self_move_dist_1 * DataEncoder.SCALE);
                }
                return (this._self_move_dist_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._self_move_dist_flag != 1))
                {
                    this._self_move_dist_flag = 1;
                    this._self_move_dist_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._self_move_dist_flag = 2;
                    this._self_move_dist_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// self_slow_move_dist uses the float pattern with its own trio of fields.
        /// </summary>
        public float self_slow_move_dist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._self_slow_move_dist_flag == 0))
                {
                    return 0f;
                }
                if ((this._self_slow_move_dist_flag == 1))
                {
                    return (this._self_slow_move_dist_1 * DataEncoder.SCALE);
                }
                return (this._self_slow_move_dist_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._self_slow_move_dist_flag != 1))
                {
                    this._self_slow_move_dist_flag = 1;
                    this._self_slow_move_dist_1 = (value / DataEncoder.SCALE);
                }
                else
                {
                    this._self_slow_move_dist_flag = 2;
                    this._self_slow_move_dist_2 = (value / DataEncoder.SCALE);
                }
            }
        }

        /// <summary>
        /// self_cool_msec is an int stored with XOR only. No unit conversion happens, so the getter
        /// returns exactly the number that was set.
        /// </summary>
        public int self_cool_msec
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._self_cool_msec_flag == 0))
                {
                    return 0;
                }
                if ((this._self_cool_msec_flag == 1))
                {
                    return (this._self_cool_msec_1 ^ DataEncoder.KEY);
                }
                return (this._self_cool_msec_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._self_cool_msec_flag != 1))
                {
                    this._self_cool_msec_flag = 1;
                    this._self_cool_msec_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._self_cool_msec_flag = 2;
                    this._self_cool_msec_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// play_cool_msec uses the same int pattern and is independent of self_cool_msec.
        /// </summary>
        public int play_cool_msec
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._play_cool_msec_flag == 0))
                {
                    return 0;
                }
                if ((this._play_cool_msec_flag == 1))
                {
                    return (this._play_cool_msec_1 ^ DataEncoder.KEY);
                }
                return (this._play_cool_msec_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._play_cool_msec_flag != 1))
                {
                    this._play_cool_msec_flag = 1;
                    this._play_cool_msec_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._play_cool_msec_flag = 2;
                    this._play_cool_msec_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// sound_id is an int in the id pattern and reads 0 when unset.
        /// </summary>
        public int sound_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._sound_id_flag == 0))
                {
                    return 0;
                }
                if ((this._sound_id_flag == 1))
                {
                    return (this._sound_id_1 ^ DataEncoder.KEY);
                }
                return (this._sound_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._sound_id_flag != 1))
                {
                    this._sound_id_flag = 1;
                    this._sound_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._sound_id_flag = 2;
                    this._sound_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// female_sound_id has its own slots. Setting sound_id does not fill this one, so it stays
        /// 0 until it is assigned directly.
        /// </summary>
        public int female_sound_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._female_sound_id_flag == 0))
                {
                    return 0;
                }
                if ((this._female_sound_id_flag == 1))
                {
                    return (this._female_sound_id_1 ^ DataEncoder.KEY);
                }
                return (this._female_sound_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._female_sound_id_flag != 1))
                {
                    this._female_sound_id_flag = 1;
                    this._female_sound_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._female_sound_id_flag = 2;
                    this._female_sound_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// talk_id is an int in the id pattern and reads 0 until it is set.
        /// </summary>
        public int talk_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._talk_id_flag == 0))
                {
                    return 0;
                }
                if ((this._talk_id_flag == 1))
                {
                    return (this._talk_id_1 ^ DataEncoder.KEY);
                }
                return (this._talk_id_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._talk_id_flag != 1))
                {
                    this._talk_id_flag = 1;
                    this._talk_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._talk_id_flag = 2;
                    this._talk_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// lianji_num is an int in the id pattern. Negative or zero counts are stored as given.
        /// </summary>
        public int lianji_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._lianji_num_flag == 0))
                {
                    return 0;
                }
                if ((this._lianji_num_flag == 1))
                {
                    return (this._lianji_num_1 ^ DataEncoder.KEY);
                }
                return (this._lianji_num_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._lianji_num_flag != 1))
                {
                    this._lianji_num_flag = 1;
                    this._lianji_num_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._lianji_num_flag = 2;
                    this._lianji_num_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// fc_coeff is a float with the same divide-and-multiply by DataEncoder.SCALE as distance.
        /// Its setter omits the parentheses, but the expression is the same.
        /// </summary>
        public float fc_coeff
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._fc_coeff_flag == 0))
                {
                    return 0f;
                }
                if ((this._fc_coeff_flag == 1))
                {
                    return (this._fc_coeff_1 * DataEncoder.SCALE);
                }
                return (this._fc_coeff_2 * DataEncoder.SCALE);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._fc_coeff_flag != 1))
                {
                    this._fc_coeff_flag = 1;
                    this._fc_coeff_1 = value / DataEncoder.SCALE;
                }
                else
                {
                    this._fc_coeff_flag = 2;
                    this._fc_coeff_2 = value / DataEncoder.SCALE;
                }
            }
        }

        /// <summary>
        /// duration is an int stored with XOR only. No unit conversion happens, and it reads 0 when
        /// unset.
        /// </summary>
        public int duration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._duration_flag == 0))
                {
                    return 0;
                }
                if ((this._duration_flag == 1))
                {
                    return (this._duration_1 ^ DataEncoder.KEY);
                }
                return (this._duration_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._duration_flag != 1))
                {
                    this._duration_flag = 1;
                    this._duration_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._duration_flag = 2;
                    this._duration_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// interval uses the int pattern and is independent of duration.
        /// </summary>
        public int interval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._interval_flag == 0))
                {
                    return 0;
                }
                if ((this._interval_flag == 1))
                {
                    return (this._interval_1 ^ DataEncoder.KEY);
                }
                return (this._interval_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._interval_flag != 1))
                {
                    this._interval_flag = 1;
                    this._interval_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._interval_flag = 2;
                    this._interval_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// broadcast uses the int pattern. The written number is returned unchanged.
        /// </summary>
        public int broadcast
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._broadcast_flag == 0))
                {
                    return 0;
                }
                if ((this._broadcast_flag == 1))
                {
                    return (this._broadcast_1 ^ DataEncoder.KEY);
                }
                return (this._broadcast_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._broadcast_flag != 1))
                {
                    this._broadcast_flag = 1;
                    this._broadcast_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._broadcast_flag = 2;
                    this._broadcast_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        /// <summary>
        /// This is the last encoded property and uses the same int pattern. It reads 0 until it is
        /// set.
        /// </summary>
        public int is_dead_when_use
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this._is_dead_when_use_flag == 0))
                {
                    return 0;
                }
                if ((this._is_dead_when_use_flag == 1))
                {
                    return (this._is_dead_when_use_1 ^ DataEncoder.KEY);
                }
                return (this._is_dead_when_use_2 ^ DataEncoder.KEY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this._is_dead_when_use_flag != 1))
                {
                    this._is_dead_when_use_flag = 1;
                    this._is_dead_when_use_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    this._is_dead_when_use_flag = 2;
                    this._is_dead_when_use_2 = value ^ DataEncoder.KEY;
                }
            }
        }

        // 子技能的调用 (召唤类技能按 arg 依次放出子技能)
        public int skill_id;
        /// <summary>
        /// tri and area are plain fields, with no slot, flag or encoding.
        /// </summary>
        public int tri;
        public float area;
        /// <summary>
        /// arg is an array reference. Clone copies the reference, so both objects then share one
        /// array, and changing an element through either changes it for both.
        /// </summary>
        public float[] arg;
        public string cls;
        /// <summary>
        /// sub_skill is a reference to another SkillBase. Clone copies only the reference, so the
        /// copy and the source point to the same sub-skill object, whose own magic_effect stays
        /// shared.
        /// </summary>
        public SkillBase sub_skill;
        /// <summary>
        /// Clone shares addition and fight_result between the source and the copy.
        /// </summary>
        public SkillAddition addition;
        /// <summary>
        /// magic_effect is the only reference field that Clone replaces with a separate copy.
        /// </summary>
        public MagicEffect magic_effect;
        public ObjFightResult fight_result;

        // 表现
        public bool zhushen_air;
        /// <summary>
        /// animation_name and jump_type are plain fields stored as they are.
        /// </summary>
        public string animation_name;
        public int jump_type;

        /// <summary>
        /// Clone returns a shallow copy of sbase. Every value field, including all slots and flags,
        /// is duplicated, so the copy reads the same property values. Later sets on either object
        /// change only that object's fields. Reference fields are shared, except magic_effect.
        /// </summary>
        public static SkillBase Clone(SkillBase sbase)
        {
            // A null input gives a null result and never throws.
            if (sbase == null)
                return null;
            // MemberwiseClone copies each slot and flag byte as it is. The copy keeps the source's
            // current slot choice, so its next write switches slot the same way the source's
            // would.
            SkillBase result = (SkillBase)sbase.MemberwiseClone();
            // A null magic_effect stays null in the copy. Otherwise the copy gets the result of
            // magic_effect.Clone() instead of the shared reference.
            if (sbase.magic_effect != null)
                result.magic_effect = sbase.magic_effect.Clone();
            return result;
        }
    }
}
