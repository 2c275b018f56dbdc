/*
 * Holds one character's record. Strings and a state code sit in plain public fields, while nine
 * int properties keep their values only in masked form. Each masked property owns two private int
 * slots and a byte flag. A write XORs the value with DataEncoder.KEY and stores it in the slot the
 * flag moves to. A read XORs the active slot with the same key again, which gives back the
 * original value because XOR with one key undoes itself. The slot and flag fields at the end
 * follow the same naming for many more values.
 */
namespace entity
{
    public partial class Character
    {
        /// <summary>
        /// These public fields are read and written directly, with no masking, unlike the int
        /// properties below.
        /// </summary>
        public int now_state;
        public string area_name;
        public string unique_key;
        public string account;
        public string nick;
        public string pre_login_time;
        public string now_login_time;
        public string now_login_ip;
        public string logout_time;
        public string ban_expire;
        public string created;
        public string lover_nick;
        public EffectsEx effects_ex;


        /// <summary>
        /// All nine masked properties use this same three-state flag scheme. They share no helper,
        /// so a change to the scheme must be copied into each one.
        /// </summary>
        public int aoi_id
        {
            // The getter picks the slot by the flag: 1 reads _aoi_id_1 and 2 reads _aoi_id_2. For
            // example, after writes of 5 and then 7 the flag is 2. The getter returns (7 ^ KEY) ^
            // KEY = 7, even though _aoi_id_1 still holds 5 ^ KEY.
            get{
                int result = 0;
                if (_aoi_id_flag == 1){
                    result = _aoi_id_1 ^ DataEncoder.KEY;
                }else if(_aoi_id_flag == 2){
                    result = _aoi_id_2 ^ DataEncoder.KEY;
                }else if(_aoi_id_flag == 0){
                    result = 0;
                }
                return result;
            }
            // Each write goes to the slot that is not being read, and the flag then switches to
            // that slot. The slots therefore take turns: the first write goes to slot 1, the
            // second to slot 2, the third back to slot 1. The value is stored only after the XOR,
            // so the slot holds it only in masked form.
            set{
                // The first write moves the flag from 0 to 1, even when the value written is 0.
                // After it, the getter reads _aoi_id_1 rather than taking the default branch.
                if(_aoi_id_flag == 0){
                    _aoi_id_flag = 1;
                    _aoi_id_1 = value ^ DataEncoder.KEY;
                }else if(_aoi_id_flag == 1){
                    _aoi_id_flag = 2;
                    _aoi_id_2 = value ^ DataEncoder.KEY;
                }else if(_aoi_id_flag == 2){
                    _aoi_id_flag = 1;
                    _aoi_id_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// aoi_type uses the same two-slot scheme as aoi_id, over _aoi_type_1, _aoi_type_2 and
        /// _aoi_type_flag. Reads return 0 until the first write.
        /// </summary>
        public int aoi_type
        {
            get{
                int result = 0;
                if (_aoi_type_flag == 1){
                    result = _aoi_type_1 ^ DataEncoder.KEY;
                }else if(_aoi_type_flag == 2){
                    result = _aoi_type_2 ^ DataEncoder.KEY;
                }else if(_aoi_type_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_aoi_type_flag == 0){
                    _aoi_type_flag = 1;
                    _aoi_type_1 = value ^ DataEncoder.KEY;
                }else if(_aoi_type_flag == 1){
                    _aoi_type_flag = 2;
                    _aoi_type_2 = value ^ DataEncoder.KEY;
                }else if(_aoi_type_flag == 2){
                    _aoi_type_flag = 1;
                    _aoi_type_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// For example, setting space_id to 3 on a new object stores 3 ^ KEY in _space_id_1 and
        /// sets _space_id_flag to 1. The getter then returns (3 ^ KEY) ^ KEY = 3.
        /// </summary>
        public int space_id
        {
            get{
                int result = 0;
                if (_space_id_flag == 1){
                    result = _space_id_1 ^ DataEncoder.KEY;
                }else if(_space_id_flag == 2){
                    result = _space_id_2 ^ DataEncoder.KEY;
                }else if(_space_id_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_space_id_flag == 0){
                    _space_id_flag = 1;
                    _space_id_1 = value ^ DataEncoder.KEY;
                }else if(_space_id_flag == 1){
                    _space_id_flag = 2;
                    _space_id_2 = value ^ DataEncoder.KEY;
                }else if(_space_id_flag == 2){
                    _space_id_flag = 1;
                    _space_id_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// XOR keeps all 32 bits, so negative values such as -1 come back unchanged. No range is
        /// checked on the value before it is stored.
        /// </summary>
        public int scene_id
        {
            get{
                int result = 0;
                if (_scene_id_flag == 1){
                    result = _scene_id_1 ^ DataEncoder.KEY;
                }else if(_scene_id_flag == 2){
                    result = _scene_id_2 ^ DataEncoder.KEY;
                }else if(_scene_id_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_scene_id_flag == 0){
                    _scene_id_flag = 1;
                    _scene_id_1 = value ^ DataEncoder.KEY;
                }else if(_scene_id_flag == 1){
                    _scene_id_flag = 2;
                    _scene_id_2 = value ^ DataEncoder.KEY;
                }else if(_scene_id_flag == 2){
                    _scene_id_flag = 1;
                    _scene_id_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// A compound update such as gold += n works through the property. The getter unmasks the
        /// current value, the addition runs on plain ints, and the setter masks the sum into the
        /// other slot. The whole update flips _gold_flag exactly once.
        /// </summary>
        public int gold
        {
            get{
                int result = 0;
                if (_gold_flag == 1){
                    result = _gold_1 ^ DataEncoder.KEY;
                }else if(_gold_flag == 2){
                    result = _gold_2 ^ DataEncoder.KEY;
                }else if(_gold_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_gold_flag == 0){
                    _gold_flag = 1;
                    _gold_1 = value ^ DataEncoder.KEY;
                }else if(_gold_flag == 1){
                    _gold_flag = 2;
                    _gold_2 = value ^ DataEncoder.KEY;
                }else if(_gold_flag == 2){
                    _gold_flag = 1;
                    _gold_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// gold_state has its own flag, separate from gold's. The two properties switch slots
        /// independently, so they may be active in different slots at the same time.
        /// </summary>
        public int gold_state
        {
            get{
                int result = 0;
                if (_gold_state_flag == 1){
                    result = _gold_state_1 ^ DataEncoder.KEY;
                }else if(_gold_state_flag == 2){
                    result = _gold_state_2 ^ DataEncoder.KEY;
                }else if(_gold_state_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_gold_state_flag == 0){
                    _gold_state_flag = 1;
                    _gold_state_1 = value ^ DataEncoder.KEY;
                }else if(_gold_state_flag == 1){
                    _gold_state_flag = 2;
                    _gold_state_2 = value ^ DataEncoder.KEY;
                }else if(_gold_state_flag == 2){
                    _gold_state_flag = 1;
                    _gold_state_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Reading does not change _pay_gold_total_flag, so repeated reads return the same value.
        /// Only writes move between the two slots.
        /// </summary>
        public int pay_gold_total
        {
            get{
                int result = 0;
                if (_pay_gold_total_flag == 1){
                    result = _pay_gold_total_1 ^ DataEncoder.KEY;
                }else if(_pay_gold_total_flag == 2){
                    result = _pay_gold_total_2 ^ DataEncoder.KEY;
                }else if(_pay_gold_total_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_pay_gold_total_flag == 0){
                    _pay_gold_total_flag = 1;
                    _pay_gold_total_1 = value ^ DataEncoder.KEY;
                }else if(_pay_gold_total_flag == 1){
                    _pay_gold_total_flag = 2;
                    _pay_gold_total_2 = value ^ DataEncoder.KEY;
                }else if(_pay_gold_total_flag == 2){
                    _pay_gold_total_flag = 1;
                    _pay_gold_total_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// Writing the same product_id twice still flips the flag each time. After the second
        /// write, both slots hold the same masked value.
        /// </summary>
        public int product_id
        {
            get{
                int result = 0;
                if (_product_id_flag == 1){
                    result = _product_id_1 ^ DataEncoder.KEY;
                }else if(_product_id_flag == 2){
                    result = _product_id_2 ^ DataEncoder.KEY;
                }else if(_product_id_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_product_id_flag == 0){
                    _product_id_flag = 1;
                    _product_id_1 = value ^ DataEncoder.KEY;
                }else if(_product_id_flag == 1){
                    _product_id_flag = 2;
                    _product_id_2 = value ^ DataEncoder.KEY;
                }else if(_product_id_flag == 2){
                    _product_id_flag = 1;
                    _product_id_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// area_id is the last of the nine masked properties. The fields below also hold slot pairs
        /// and flags for many other names, such as _level_1, _level_2 and _level_flag.
        /// </summary>
        public int area_id
        {
            get{
                int result = 0;
                if (_area_id_flag == 1){
                    result = _area_id_1 ^ DataEncoder.KEY;
                }else if(_area_id_flag == 2){
                    result = _area_id_2 ^ DataEncoder.KEY;
                }else if(_area_id_flag == 0){
                    result = 0;
                }
                return result;
            }
            set{
                if(_area_id_flag == 0){
                    _area_id_flag = 1;
                    _area_id_1 = value ^ DataEncoder.KEY;
                }else if(_area_id_flag == 1){
                    _area_id_flag = 2;
                    _area_id_2 = value ^ DataEncoder.KEY;
                }else if(_area_id_flag == 2){
                    _area_id_flag = 1;
                    _area_id_1 = value ^ DataEncoder.KEY;
                }
            }
        }
        /// <summary>
        /// These are the first slots. Each holds its value XORed with the key while its flag is 1,
        /// and it keeps a stale value after the flag moves to 2. Of these, the nine properties
        /// above read and write _aoi_id_1 through _area_id_1.
        /// </summary>
        private int _aoi_id_1;
        private int _aoi_type_1;
        private int _space_id_1;
        private int _scene_id_1;
        private int _gold_1;
        private int _gold_state_1;
        private int _pay_gold_total_1;
        private int _product_id_1;
        private int _area_id_1;
        private int _valid_1;
        private int _prof_1;
        private int _level_1;
        private int _exp_1;
        private int _upgrade_exp_1;
        private int _vip_1;
        private int _gm_level_1;
        private int _x_1;
        private int _y_1;
        private int _direction_1;
        private int _ban_type_1;
        private int _picture_1;
        private int _res_id_1;
        /// <summary>
        /// Float, long and ulong slots are mixed in with the int ones. Each pair still has a single
        /// byte flag with the matching name.
        /// </summary>
        private float _body_size_1;
        private int _model_times_1;
        private long _model_times_expire_1;
        private int _browser_id_1;
        private int _now_login_browser_id_1;
        private int _game_gold_1;
        private int _silver_1;
        private int _vit_1;
        private int _endurance_1;
        private int _action_power_1;
        private int _dragonshard_1;
        private int _cost_date_1;
        private int _cost_vit_1;
        private int _cost_endurance_1;
        private int _gang_id_1;
        private int _contribute_1;
        private int _rob_mianzhan_expire_1;
        private int _shouhun_1;
        private int _need_sync_1;
        private int _honour_1;
        private int _top_arena_rank_1;
        private int _invite_score_1;
        private int _kill_player_num_1;
        private int _kill_player_ltime_1;
        private float _speed_1;
        private float _base_speed_1;
        private ulong _lover_cid_1;
        private int _tollgate_star_total_1;
        private int _rotary_jifen_left_1;
        private long _hp_1;
        private long _max_hp_1;
        private long _base_max_hp_1;
        private long _hp2_1;
        private long _max_hp2_1;
        private long _hp3_1;
        private long _max_hp3_1;
        private int _min_attack_1;
        private int _base_min_attack_1;
        private int _max_attack_1;
        private int _base_max_attack_1;
        private int _defence_phy_1;
        private int _base_defence_phy_1;
        private int _defence_magic_1;
        private int _base_defence_magic_1;
        private int _douzhi_1;
        private int _base_douzhi_1;
        private int _dodge_1;
        private int _base_dodge_1;
        private int _critical_hit_1;
        private int _base_critical_hit_1;
        private int _parry_1;
        private int _base_parry_1;
        private int _luck_1;
        private int _base_luck_1;
        private int _addi_harm_1;
        private int _addi_harm_perc_1;
        private int _reduce_harm_1;
        private int _reduce_harm_perc_1;
        private int _kill_force_1;
        private int _fight_capacity_1;
        private int _top_fight_capacity_1;
        private int _goddess_fc_1;
        private int _sb_skill_level_1;
        private int _head_id_1;
        private int _head_frame_id_1;
        private int _horse_win_silver_1;
        /// <summary>
        /// These second slots match the first slots name for name and type for type. For the nine
        /// properties above, a second slot is read only while its flag is 2.
        /// </summary>
        private int _aoi_id_2;
        private int _aoi_type_2;
        private int _space_id_2;
        private int _scene_id_2;
        private int _gold_2;
        private int _gold_state_2;
        private int _pay_gold_total_2;
        private int _product_id_2;
        private int _area_id_2;
        private int _valid_2;
        private int _prof_2;
        private int _level_2;
        private int _exp_2;
        private int _upgrade_exp_2;
        private int _vip_2;
        private int _gm_level_2;
        private int _x_2;
        private int _y_2;
        private int _direction_2;
        private int _ban_type_2;
        private int _picture_2;
        private int _res_id_2;
        private float _body_size_2;
        private int _model_times_2;
        private long _model_times_expire_2;
        private int _browser_id_2;
        private int _now_login_browser_id_2;
        private int _game_gold_2;
        private int _silver_2;
        private int _vit_2;
        private int _endurance_2;
        private int _action_power_2;
        private int _dragonshard_2;
        private int _cost_date_2;
        private int _cost_vit_2;
        private int _cost_endurance_2;
        private int _gang_id_2;
        private int _contribute_2;
        private int _rob_mianzhan_expire_2;
        private int _shouhun_2;
        private int _need_sync_2;
        private int _honour_2;
        private int _top_arena_rank_2;
        private int _invite_score_2;
        private int _kill_player_num_2;
        private int _kill_player_ltime_2;
        private float _speed_2;
        private float _base_speed_2;
        private ulong _lover_cid_2;
        private int _tollgate_star_total_2;
        private int _rotary_jifen_left_2;
        private long _hp_2;
        private long _max_hp_2;
        private long _base_max_hp_2;
        private long _hp2_2;
        private long _max_hp2_2;
        private long _hp3_2;
        private long _max_hp3_2;
        private int _min_attack_2;
        private int _base_min_attack_2;
        private int _max_attack_2;
        private int _base_max_attack_2;
        private int _defence_phy_2;
        private int _base_defence_phy_2;
        private int _defence_magic_2;
        private int _base_defence_magic_2;
        private int _douzhi_2;
        private int _base_douzhi_2;
        private int _dodge_2;
        private int _base_dodge_2;
        private int _critical_hit_2;
        private int _base_critical_hit_2;
        private int _parry_2;
        private int _base_parry_2;
        private int _luck_2;
        private int _base_luck_2;
        private int _addi_harm_2;
        private int _addi_harm_perc_2;
        private int _reduce_harm_2;
        private int _reduce_harm_perc_2;
        private int _kill_force_2;
        private int _fight_capacity_2;
        private int _top_fight_capacity_2;
        private int _goddess_fc_2;
        private int _sb_skill_level_2;
        private int _head_id_2;
        private int _head_frame_id_2;
        private int _horse_win_silver_2;
        /// <summary>
        /// There is one flag per slot pair. 0 means never written, 1 means the first slot is
        /// active, and 2 means the second slot is active. Byte fields start at 0, so on a new
        /// object every masked property reads 0 until it is assigned.
        /// </summary>
        private byte _aoi_id_flag;
        private byte _aoi_type_flag;
        private byte _space_id_flag;
        private byte _scene_id_flag;
        private byte _gold_flag;
        private byte _gold_state_flag;
        private byte _pay_gold_total_flag;
        private byte _product_id_flag;
        private byte _area_id_flag;
        private byte _valid_flag;
        private byte _prof_flag;
        private byte _level_flag;
        private byte _exp_flag;
        private byte _upgrade_exp_flag;
        private byte _vip_flag;
        private byte _gm_level_flag;
        private byte _x_flag;
        private byte _y_flag;
        private byte _direction_flag;
        private byte _ban_type_flag;
        private byte _picture_flag;
        private byte _res_id_flag;
        private byte _body_size_flag;
        private byte _model_times_flag;
        private byte _model_times_expire_flag;
        private byte _browser_id_flag;
        private byte _now_login_browser_id_flag;
        private byte _game_gold_flag;
        private byte _silver_flag;
        private byte _vit_flag;
        private byte _endurance_flag;
        private byte _action_power_flag;
        private byte _dragonshard_flag;
        private byte _cost_date_flag;
        private byte _cost_vit_flag;
        private byte _cost_endurance_flag;
        private byte _gang_id_flag;
        private byte _contribute_flag;
        private byte _rob_mianzhan_expire_flag;
        private byte _shouhun_flag;
        private byte _need_sync_flag;
        private byte _honour_flag;
        private byte _top_arena_rank_flag;
        private byte _invite_score_flag;
        private byte _kill_player_num_flag;
        private byte _kill_player_ltime_flag;
        private byte _speed_flag;
        private byte _base_speed_flag;
        private byte _lover_cid_flag;
        private byte _tollgate_star_total_flag;
        private byte _rotary_jifen_left_flag;
        private byte _hp_flag;
        private byte _max_hp_flag;
        private byte _base_max_hp_flag;
        private byte _hp2_flag;
        private byte _max_hp2_flag;
        private byte _hp3_flag;
        private byte _max_hp3_flag;
        private byte _min_attack_flag;
        private byte _base_min_attack_flag;
        private byte _max_attack_flag;
        private byte _base_max_attack_flag;
        private byte _defence_phy_flag;
        private byte _base_defence_phy_flag;
        private byte _defence_magic_flag;
        private byte _base_defence_magic_flag;
        private byte _douzhi_flag;
        private byte _base_douzhi_flag;
        private byte _dodge_flag;
        private byte _base_dodge_flag;
        private byte _critical_hit_flag;
        private byte _base_critical_hit_flag;
        private byte _parry_flag;
        private byte _base_parry_flag;
        private byte _luck_flag;
        private byte _base_luck_flag;
        private byte _addi_harm_flag;
        private byte _addi_harm_perc_flag;
        private byte _reduce_harm_flag;
        private byte _reduce_harm_perc_flag;
        private byte _kill_force_flag;
        private byte _fight_capacity_flag;
        private byte _top_fight_capacity_flag;
        private byte _goddess_fc_flag;
        private byte _sb_skill_level_flag;
        private byte _head_id_flag;
        private byte _head_frame_id_flag;
        private byte _horse_win_silver_flag;
    }
}
