/*
 * Describes one monster skill AI entry as plain public fields and has no methods. The fields cover
 * a trigger with its parameters, chance, interval and count limit, a preparation phase with
 * animation and effect, the skill to play with its repeat count and interval, and cooldowns.
 */
using System.Collections;

namespace entity
{
    public class MonsterSkillAi
    {
        public int id;                       // id
        public int    trigger_id;      // 触发条件
        /// <summary>
        /// Hashtable stores keys and values as object, so each entry must be cast when read.
        /// </summary>
        public Hashtable trigger_params;// 触发条件定义的参数
        public float  trigger_percent; // 触发百分比
        public float  trigger_interval;// 触发技能释放时间间隔
        public int    trigger_num;     // 最大可以触发的次数
        public string trigger_text;         // 触发的聊天炮位
        public int    prepare_msec;    // 准备时间
        public string prepare_anim;         // 准备动作
        public string prepare_partice;      // 准备特效
        public float  prepare_partice_height;// 准备特效高度
        public int    prepare_target_pos;   // 怪物释放技能时的位置

        public string prepare_partice_target;    // 在什么地方准备
        public int    need_shunyi;
        public int    play_skill_msec;        // 技能播放时间
        public int    play_skill_id;          // 技能id
        public int    play_skill_times;       // 技能播放次数
        public float  play_skill_interval;    // 技能播放时间间隔
        public int    play_cool_msec;         // 技能播放cd
        public int    ai_cool_msec;         // AI CD
        public string machine_param;
        public int sound_id; //技能音音效

    }
}
