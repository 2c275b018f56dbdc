/*
 * Plain mutable record of a creature's position, identity and combat figures; it holds public
 * fields only, with no constructor, methods or checks, so any code can set any value.
 */
using System;
namespace entity
{
    public class Beast
    {
        public Int32 aoi_id;
        public Int32 aoi_type;
        public Int32 x;
        public Int32 y;
        public Int32 scene_id;
        public Int32 space_id;
        public String nick;
        public Int32 level;
        public Int32 speed;
        public Int32 expire_time;
        public Int32 parent_aoi_id;
        public Single model_times;
        public Int32 body_size;
        /// <summary>
        /// Health values are 64-bit while the other whole-number figures are 32-bit; nothing here
        /// keeps hp within max_hp.
        /// </summary>
        public Int64 hp;
        public Int64 max_hp;
        public Int32 min_attack;
        public Int32 max_attack;
        public Int32 defence_phy;
        public Int32 defence_magic;
        public Int32 dodge;
        public Int32 critical_hit;
        public Int32 parry;
        public Int32 addi_harm_perc;
        public Int32 addi_harm;
        public Int32 reduce_harm_perc;
        public Int32 reduce_harm;
        public Int32 douzhi;
        public Int32 luck;
        public Int32 kill_force;
    }
}
