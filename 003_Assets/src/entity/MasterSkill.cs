/*
 * One skill level row: skill id and level, untyped Hashtable attributes, level-up base and
 * experience, and name, description and picture strings.
 */
using System.Collections;

namespace entity
{
    public class MasterSkill
    {
        public int id;
        public int skill_id;
        public Hashtable skill_attr;
        public string skill_des;
        public int skill_level;
        public int skill_lvup_base;
        public int skill_lvup_exp;
        public string skill_name;
        public string skill_pic;
        public int skill_type;
    }
}
