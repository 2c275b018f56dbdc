using System.Collections;

namespace entity {
    /// <summary>
    /// 怪物配置 (DB.MonsterBaseMap)
    /// </summary>
    public class MonsterBase
    {
		// int 怪物ID
		public int id;

		// string 名称
		public string nick;

		// int 等级
		public int level;

		// int 怪物类型
		public int monster_sort_id;

		// int 资源ID
		public int res_id;

		// int 头像图片ID
		public int pic_id;

		// int 卡牌图片ID
		public int card_id;

		// float 模型缩放倍数
		public float model_times;

		// float 体型大小
		public float body_size;

		// int 出场方式
		public int appear_type;

		// string 出场特效
		public string appear_texiao;

		// int 死亡特效
		public int dead_texiao_type;

		// int 附加特效ID
		public int attach_effect_id;

		// int 死亡音效
		public int dead_music;

		// int 受击音效类型
		public int attacker_sound_type;

		// int 最大血量
		public int max_hp;

		// int 血条数 (目标头像的血条分几条)
		public int hp_bar_num;

		// int 移动速度 (千分之一)
		public int speed;

		// int 最小攻击
		public int min_attack;

		// int 最大攻击
		public int max_attack;

		// int 物理防御
		public int defence_phy;

		// int 法术防御
		public int defence_magic;

		// int 暴击
		public int critical_hit;

		// int 闪避
		public int dodge;

		// int 格挡
		public int parry;

		// int 幸运
		public int luck;

		// int 附加伤害
		public int addi_harm;

		// int 附加伤害百分比
		public int addi_harm_perc;

		// int 减免伤害
		public int reduce_harm;

		// int 减免伤害百分比
		public int reduce_harm_perc;

		// int 斗志
		public int douzhi;

		// int 杀伤力
		public int kill_force;

		// int 是否等级压制
		public int level_repress;
		public int buffer_level;  // 低于此等级的 buffer 加不上

		// int 技能ID
		public int skill_id;

		// int[] AI ID 列表
		public int[] ai_ids;

		// int[] 信号ID列表
		public int[] signal_ids;

		// float 视野距离
		public float view_dist;

		// float 追击距离
		public float follow_dist;

		// int 是否追击
		public int is_follow;

		// int 回归时是否回满血
		public int is_homing_max_hp;

		// int 是否女神
		public int is_nvsheng;

		// int 死亡增加的时间 (毫秒)
		public int dead_add_ms;

		// int 死亡后删除延时 (秒)
		public int del_delay_sec;

		// Hashtable 奖励
		public Hashtable rewards;

		// int 能否被锁定 (0 不能)
		public int is_can_lock;

		// int 是否显示名称
		public int show_title;
    }
}
