/*
 * Constants for Daojianjue: room caps, scene ids, phase lengths, transfer dots, boss timing and
 * position, plus three untyped object lookup fields.
 */
namespace entity
{
    public class DaojianjueConfig
    {
        public const int pre_room_max_num = 30;
        public const int war_room_max_num = 16;
        /// <summary>
        /// The midway cap (20) is larger than war_room_max_num (16).
        /// </summary>
        public const int war_room_max_num_midway = 20;
        public const int pre_scene_id = 90005;
        public const int war_scene_id = 90006;
        public const int pre_time_long = 120;
        public const int war_time_long = 600;
        public const int camp_a_transfer_dot = 711012;
        public const int camp_b_transfer_dot = 711013;
        public const int save_monster_id = 90006999;
        public const int redname_add_need = 4;
        public const int save_need_killed = 4;
        public const int enter_after_leave_long = 300;
        public const int honour_reward_base = 500;
        public const int boss_create_time_init = 60;
        public const int boss_create_time_next = 120;
        public const int boss_pos_x = 48;
        public const int boss_pos_y = 73;
        /// <summary>
        /// These three are instance fields typed object, unlike the constants above, so they need
        /// an instance and casting before use.
        /// </summary>
        public object level_2_monster_id;
        public object multi_2_score;
        public object rank_2_rewad_radix;
    }
}
