using System.Collections;
using UnityEngine;

namespace entity
{
    public class ActiveSubBase
    {
        public int id; //活动编号        
        public int child_game_type_id; //子类游戏类型编码        
        public string child_game_title; //子活动标题        
        public int game_type_id; //活动编号(关联活动类型)        
        public int sub_active_open_level; //子活动开启等级        
        public int open_dashi_lv; //开启大师职位等级        
        public int suggest_fight_capacity; //推荐战力        
        public int is_join_direct; //是否允许在线时，可直接加入，1：加入        
        public int sub_counter_id; //子活动计数器编号        
        public int sub_counter_equip_id; //子活动计数器道具        
        public int scene_id; //子活动场景编号        
        public int[] reward_equip_ids; //奖励列表的装备编号        
        public int[] drop_pack_ids; //掉落包        
        public string sub_active_desc; //子活动描述        
        public string rewards_intr; //奖励说明        
        public int func_open_id; //功能开启编号
        /// <summary>
        /// 找回奖励任务名，次数
        /// </summary>
        public Hashtable zhaohui_rewards; //找回多少次奖励        
        public string help_desc; //说明        
        public int baodi_counter_id; //保底计数ID        
        public int[] baodi_reward_eids; //保底奖励        
        public int baodi_fail_times; //保底fail次数        
        public string baodi_reward_title; //保底奖励名        
        public int miaosha_equip_id; //秒杀计数ID
    }
}
