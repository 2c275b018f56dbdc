/*
 * Holds outdoor-scene settings for each instance in Hashtables, which stay null until filled,
 * except big_boss_hash. Static lists and constants for the PK areas, boss spawn radii and item id
 * lists are shared by all instances.
 */
using System.Collections.Generic;
using System.Collections;

namespace entity
{
    public class OutdoorConfig
    {
        public Hashtable jiebiao;

        public Hashtable lay_conf;

        public Hashtable big_boss_baoxiang;

        public Hashtable center_pos; //可PK的区域

        /// <summary>
        /// This list is static and mutable, so a change made through any code reaches every user of
        /// OutdoorConfig.
        /// </summary>
        public static List<int> pk_area_circle_center_pos = new List<int>() { 95, 110 };
        public const int open_pk_ch_level = 40; //开启PK的角色等级
        public const float pk_area_circle_R = 47;//可PK的区域大小

        public Hashtable boss_center_pos; //世界BOSS的可PK的区域

        public static List<int> boss_pk_area_circle_center_pos = new List<int>() { 104, 112 }; //世界BOSS的可PK的区域坐标
        public const float boss_pk_area_circle_R = 34;//世界BOSS的可PK的区域大小

        public const int boss_rand_r_in = 13;//BOSS进入战斗时随机BOSS的半径大小
        public const int boss_rand_r_out = 34;//BOSS进入战斗时随机BOSS的半径大小

        public Hashtable broadcast_monstes;//要广播的小怪

        public Hashtable boss_refresh_time; //世界BOSS刷新时间

        public Hashtable boss_refresh_timestamp; //世界BOSS刷新时间（具体下一次的时间点）
        public static List<int> big_boss_killer_team_reward = new List<int>() { 23130001, 21010279 };
        public static List<int> big_boss_killer_reward = new List<int>() { 21010279 };
        public static List<int> boss_killer_reward = new List<int>() { 21010088 };
        public static List<int> boss_drop_reward = new List<int>() { 21010285, 21010279 };

        /// <summary>
        /// This field is created empty on construction, so code can add to it without a null check,
        /// unlike the other Hashtable fields.
        /// </summary>
        public Hashtable big_boss_hash=new Hashtable();
    }
}
