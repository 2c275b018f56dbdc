using System.Collections;

namespace entity {
    public class SceneBase
    {
		/**
		 * int 场景ID
		 */
		public int id;


		// int 父级ID
		public int parent_id;


		/**
		 * int 场景区域ID
		 */
		public int scene_sort_id;


		/**
		 * string 场景名称
		 */
		public string title;
		
		public string title2;


		/**
		 * int 资源ID
		 */
		public int res_id;
		
        /**
         * string 资源名称
         */
		public string res_name;
		
		/**
		 * string 小地图资源名称
		 */
		public string small_res;


		/**
		 * string 场景加载图片IDS 空字符串：取场景资源  单个id: 直接取 多个id: 随机一个
		 */
		public string loading_image_ids;
		

		/**
		 * int [媒体] 是否有音乐
		 */
		public int music;
		
		
		/**
		 * int 是否使用本地ai
		 */
		public int is_local_ai;
		
		
		/**
		 * int 是否客户端计算伤害 1是如果是0 [走服务器计算]
		 */
		public int is_client_calc_harm;
		
		public int is_hide_monster_title;
		
		/**
		 * int 场景难度
		 */
		public int difficulty;

		public int safe_mode;
		
		public int[] default_fixed_pos;
		
		public int is_enable_pvp_effect;
		
		// 是否预留复活点
		public int is_en_yuandi_relive;
		// 复活点类型
		public int relive_locate_type;
		// 免费复活等待时间
		public int free_relive_time_long;

		// int 冗余字段,关卡ID(一次关卡： 101001， 精英关卡 102001 )
		public int chapter_id;



		/**
		 * string 掉落包ID 多个用逗号隔开
		 */
		public ArrayList drop_pack_ids;
        /**
        * string 掉落包ID 多个用逗号隔开
        */
        public int[] xg_drop_pack_ids;
		
		
		/**
		 * string 通关奖励  装备,逗号分开
		 */
		public int[] pass_reward_equips;
		
		
		/**
		 * int 银币奖励
		 */
		public int pass_reward_silver;
		
		
		/**
		 * int 经验奖励
		 */
		public int pass_reward_exp;
		

		/**
		 * int 阶段个数
		 */
		public int phase_num;
		
		
		/**
		 * int  排序字段
		 */
		public int chapter_order_by;
		
		// 世界地图 展示小怪头像
		public int show_monster_pic_id;
		
		public int[] show_drop_equips;
		
		public int trigger_id;
		// 推荐战力
		public int tj_fight_capacity;
		// 推荐等级
		public int tj_level;
		// 是否是boss关卡
		public int is_boss_tollgate;
		
		public int entry_fc;

		
		// 通关场景
		public int pre_tollgate_id;
		// 通关场景，大于一个
		public int[] pre_tollgate_ids;
		
		// 场景等级 
		public int ch_level;
		// 场景最大通关次数 
		public int ch_num_max;
		
		
		public string tooltips;
		// 场景文字简介
		public string intro;

		public int[] scene_aoi_ids;
		
		public int[] rand_reward_pack_ids;
    }
}
