/*
 * Sign-in row with day count, type, online time, reward ids, two reward Hashtables, and three
 * reward ArrayLists with matching titles.
 */
namespace entity
{
    using System.Collections;

    public class Sign8Day
    {
        public int id;
        public int sign_days;
        public int sign_type;
        public int online_time;
        public int goddess_reward;
        public int pet_reward;
        public Hashtable skill_rewards;
        public Hashtable equip_rewards;
        public int reward_type;
        /// <summary>
        /// The reward lists 1 to 3 sit in parallel with signreward_title1 to signreward_title3.
        /// </summary>
        public ArrayList rewards_1;
        public ArrayList rewards_2;
        public ArrayList rewards_3;
        public int res_id;
        public string signreward_title1;
        public string signreward_title2;
        public string signreward_title3;
    }
}
