/*
 * Describes one batch of activation codes: a type, a code prefix, a total count, target servers as
 * a delimited string, a gift pack, per-equipment reward counts, a character level range, a channel
 * and a usable time window. Times are kept as strings, not parsed dates.
 */
using System.Collections;

namespace entity
{
    //激活码批次
    public class ActivationCodeBatch
    {
        public int id;
        //激活码类型ID（激活码类型表）
        public int activation_code_sort_id;
        //批次名称
        public string title;
        //激活码开始字符（产生激活码时用到，最长10个，暂时按自然数方式。就是激活码前缀）
        public string activation_prefix;
        //总激活码数量
        public int activation_code_total;
        //服务器列表#1#2##
        public string server_ids;
        //礼包（礼包表）
        public string gift_pack;
        //装备数量字典{7002=>2，eid=>num}，这里的装备数量不能加入到gift_pack
        public System.Collections.Hashtable reward_equip_nums;
        //性能激活码使用的玩家最大等级
        public int character_level_max;
        //性能激活码使用的玩家最小等级
        public int character_level_min;
        //激活码每次预省量
        public int use_num_pre;
        //是否限制角色创建，1：是
        public int is_limit_character;
        //渠道类型ID（渠道表）
        public int channel;
        //渠道类型描述
        public string channel_title;
        //是否全区使用
        public int is_global_use;
        //性能可使用开始时间
        public string start_time;
        //性能可使用结束时间
        public string end_time;
        //描述(中文)
        public string intro;
        /// <summary>
        /// created and updated are strings, like start_time and end_time, so any time comparison
        /// has to parse them first.
        /// </summary>
        public string created;
        public string updated;
    }
}
