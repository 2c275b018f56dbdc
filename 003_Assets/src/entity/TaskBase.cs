using System.Collections;

namespace entity
{
    public class TaskBase
    {
        public int id;                      // 任务编号
        public string title;                // 任务标题
        public int task_sort_id;            // 任务类型ID
        public int is_save_now;             // 是否立即存档(任务匹配上并成功后
        public int accept_task_type;        // 任务接任务类型
        public int level;                   // 任务等级
        public int character_level_min;     // 允许接该任务最低等级
        public int character_level_max;     // 允许接该任务最高等级
        public int accept_times;       		// 允许接的次数

        public int accept_npc_id;           // 接任务NPC ID
        public string accept_npc_nick;      // 接任务NPC昵称
        public int accept_scene_id;         // 接任务场景ID
        public string accept_scene_title;   // 接任务场景名
        public int deliver_npc_id;          // 交任务NPC ID
        public string deliver_npc_nick;     // 交任务NPC昵称
        public int deliver_scene_id;        // 交任务场景ID
        public string deliver_scene_title;  // 交任务场景名
        public string accept_npc_dialog;    // 接任务时，接任务NPC的台词
        public string deliver_npc_dialog;   // 接任务时，交任务NPC的台词
        public string intro;                // 任务介绍
        public string dst_intro;            // 机制介绍
        public int dst_sort_id;             // 任务机制类型ID
        public int special_dst_id;          // 特殊任务ID
        public int special_dst_type;        // 任务进度checker的类型
        public Hashtable dst_param;         // 任务机制参数
        public int dst_scene_id; 			// 目标场景ID
        public string dst_scene_title; 		// 目标场景名
        public int dst_obj_id; 				// 目标对象ID(NPC or MONSTER)
        public string dst_obj_title;        // 目标对象名
        public int x; 						// X坐标
        public int y; 						// Y坐标
        public int transfer_dot_aoi_id; 	// 传送点AOI_ID
		public int guide_type;				// 引导类型 1.场景跳转点  2.场景点 3.NPC 4.野怪
		// 任务轮回相关
		public int loop_index;               // 第几次
		public int loop_totle;
		public int loop_exp_raidx;
        public Hashtable rewards;			// 任务公共奖励
		public Hashtable spec_rewards;		// 任务奖励
        public int open_scene_id;			// 开启场景UI，用于临时测试
        public int reward_num;              // 任务可掉用的奖励数量
        public int random_weight;			// 权重表的信息
    }
}
