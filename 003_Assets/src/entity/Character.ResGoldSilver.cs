/*
 * Each public property in this part of Character keeps its value in one of two backing slots,
 * picked by a flag of its own. Integer and long values are stored XORed with DataEncoder.KEY, and
 * the single float is stored divided by DataEncoder.SCALE. A setter alternates slots: it writes
 * slot 1 when the flag is 0 or 2 and slot 2 when it is 1, then records which slot holds the latest
 * value. A getter reads only the slot the flag names and undoes the encoding, so it returns the
 * last value written. A flag of 0 means the property was never set, and the getter then returns 0
 * without reading either slot.
 */
using UnityEngine;

using System.Runtime.CompilerServices;

namespace entity
{
    public partial class Character {

        /// <summary>
        /// Every property below follows this pattern with its own flag and slots. Trace: writing
        /// 100, then 250, then 300 first puts 100^KEY in slot 1 with flag 1, then 250^KEY in slot 2
        /// with flag 2, then overwrites slot 1 with 300^KEY and sets flag 1. The getter then
        /// returns slot 1 ^ KEY = 300, while slot 2 still holds the encoded 250.
        /// </summary>
        public int res_id
        {
            // The attribute stops the JIT from inlining this accessor into its callers; the result
            // is the same either way.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Without this case, an unset property whose slot still holds its default 0 would
                // read as 0 ^ KEY, which is KEY, not 0.
                if (_res_id_flag == 0)
                    return 0;
                else if (_res_id_flag == 1)
                    return _res_id_1 ^ DataEncoder.KEY;
                else
                   return _res_id_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                // The test is != 1 rather than == 0, so a flag of 2 also leads here and slot 1 is
                // reused after slot 2.
                if(_res_id_flag != 1)
                {
                    _res_id_flag = 1;
                    // XOR undoes itself, so (v ^ KEY) ^ KEY == v for every int, including
                    // negatives and int.MinValue; no value can overflow or be refused.
                    _res_id_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    // The slot written before this one keeps its older encoded value until the
                    // next write overwrites it; the getter never reads it while the flag is 2.
                    _res_id_flag = 2;
                    _res_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// The only float property; it stores value / SCALE and returns stored * SCALE, so the
        /// value read back can differ from the one written in its last bits through float rounding.
        /// </summary>
        public float body_size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unset float reads as 0f, for the same reason as the integer properties.
                if (_body_size_flag == 0)
                    return 0;
                else if (_body_size_flag == 1)
                    return _body_size_1 * DataEncoder.SCALE;
                else
                   return _body_size_2 * DataEncoder.SCALE;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_body_size_flag != 1)
                {
                    _body_size_flag = 1;
                    // Dividing on write must pair with multiplying on read; changing one side
                    // alone would scale every stored body size.
                    _body_size_1 = value / DataEncoder.SCALE;

                }
                else
                {
                    _body_size_flag = 2;
                    _body_size_2 = value / DataEncoder.SCALE;
                }
            }
        }
        /// <summary>
        /// An int counter encoded like res_id; it has its own flag, so writing it leaves
        /// model_times_expire untouched.
        /// </summary>
        public int model_times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_model_times_flag == 0)
                    return 0;
                else if (_model_times_flag == 1)
                    return _model_times_1 ^ DataEncoder.KEY;
                else
                   return _model_times_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_model_times_flag != 1)
                {
                    _model_times_flag = 1;
                    _model_times_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _model_times_flag = 2;
                    _model_times_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// The XOR here is done in long arithmetic, so the full 64-bit value comes back unchanged
        /// and large values are not cut short.
        /// </summary>
        public long model_times_expire
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_model_times_expire_flag == 0)
                    return 0;
                else if (_model_times_expire_flag == 1)
                    return _model_times_expire_1 ^ DataEncoder.KEY;
                else
                   return _model_times_expire_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_model_times_expire_flag != 1)
                {
                    _model_times_expire_flag = 1;
                    _model_times_expire_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _model_times_expire_flag = 2;
                    _model_times_expire_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Kept apart from now_login_browser_id; each has its own flag and slots, and writing one
        /// never changes the other.
        /// </summary>
        public int browser_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_browser_id_flag == 0)
                    return 0;
                else if (_browser_id_flag == 1)
                    return _browser_id_1 ^ DataEncoder.KEY;
                else
                   return _browser_id_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_browser_id_flag != 1)
                {
                    _browser_id_flag = 1;
                    _browser_id_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _browser_id_flag = 2;
                    _browser_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Same encoding as browser_id; the two properties can hold different values at the same
        /// time.
        /// </summary>
        public int now_login_browser_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_now_login_browser_id_flag == 0)
                    return 0;
                else if (_now_login_browser_id_flag == 1)
                    return _now_login_browser_id_1 ^ DataEncoder.KEY;
                else
                   return _now_login_browser_id_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_now_login_browser_id_flag != 1)
                {
                    _now_login_browser_id_flag = 1;
                    _now_login_browser_id_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _now_login_browser_id_flag = 2;
                    _now_login_browser_id_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Nothing here limits the range, so negative amounts are stored and returned as they are.
        /// A compound update such as game_gold += n does one get and one set, so each update also
        /// moves the value to the other slot.
        /// </summary>
        public int game_gold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_game_gold_flag == 0)
                    return 0;
                else if (_game_gold_flag == 1)
                    return _game_gold_1 ^ DataEncoder.KEY;
                else
                   return _game_gold_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_game_gold_flag != 1)
                {
                    _game_gold_flag = 1;
                    _game_gold_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _game_gold_flag = 2;
                    _game_gold_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Same encoding and slot switching as game_gold, with separate state, so changes to one
        /// never affect the other.
        /// </summary>
        public int silver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_silver_flag == 0)
                    return 0;
                else if (_silver_flag == 1)
                    return _silver_1 ^ DataEncoder.KEY;
                else
                   return _silver_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_silver_flag != 1)
                {
                    _silver_flag = 1;
                    _silver_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _silver_flag = 2;
                    _silver_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Same pattern; an unset value reads as 0, so callers cannot tell a never-set value from
        /// one set to 0.
        /// </summary>
        public int vit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_vit_flag == 0)
                    return 0;
                else if (_vit_flag == 1)
                    return _vit_1 ^ DataEncoder.KEY;
                else
                   return _vit_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_vit_flag != 1)
                {
                    _vit_flag = 1;
                    _vit_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _vit_flag = 2;
                    _vit_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Same pattern as vit, with its own flag and slots.
        /// </summary>
        public int endurance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_endurance_flag == 0)
                    return 0;
                else if (_endurance_flag == 1)
                    return _endurance_1 ^ DataEncoder.KEY;
                else
                   return _endurance_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_endurance_flag != 1)
                {
                    _endurance_flag = 1;
                    _endurance_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _endurance_flag = 2;
                    _endurance_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Same pattern; a read-modify-write from two callers at once has no lock here.
        /// </summary>
        public int action_power
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_action_power_flag == 0)
                    return 0;
                else if (_action_power_flag == 1)
                    return _action_power_1 ^ DataEncoder.KEY;
                else
                   return _action_power_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_action_power_flag != 1)
                {
                    _action_power_flag = 1;
                    _action_power_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _action_power_flag = 2;
                    _action_power_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Same pattern; any int, including negative, round-trips unchanged.
        /// </summary>
        public int dragonshard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_dragonshard_flag == 0)
                    return 0;
                else if (_dragonshard_flag == 1)
                    return _dragonshard_1 ^ DataEncoder.KEY;
                else
                   return _dragonshard_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_dragonshard_flag != 1)
                {
                    _dragonshard_flag = 1;
                    _dragonshard_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _dragonshard_flag = 2;
                    _dragonshard_2 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Stored as a plain int under the same XOR encoding; the value is returned exactly as
        /// written, with no date conversion.
        /// </summary>
        public int cost_date
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_cost_date_flag == 0)
                    return 0;
                else if (_cost_date_flag == 1)
                    return _cost_date_1 ^ DataEncoder.KEY;
                else
                   return _cost_date_2 ^ DataEncoder.KEY;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                if(_cost_date_flag != 1)
                {
                    _cost_date_flag = 1;
                    _cost_date_1 = value ^ DataEncoder.KEY;

                }
                else
                {
                    _cost_date_flag = 2;
                    _cost_date_2 = value ^ DataEncoder.KEY;
                }
            }
        }
    }
}
