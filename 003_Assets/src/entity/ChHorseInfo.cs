/*
 * Mutable holder for horse state, with no logic of its own.
 */
using System.Collections.Generic;

namespace entity
{
    public class ChHorseInfo
    {
        public int ride_horse_id;
        public int is_ride;
        public int level;
		public int exp;
        public int is_lev_full;
        public int speed;
        public int skin_equip_id;

        /// <summary>
        /// Null until assigned; ChHorseSkin compares by id, so Contains and Remove on this list
        /// match on id alone.
        /// </summary>
        public List<ChHorseSkin> skins;
        public int toplist_add_speed;
        public Effects extra_effect;
        public int now_speed;
        public int next_speed;
        public int horse_score;
        public int score_toplist_rank;


    }
}
