/*
 * Declares serializable record classes, one per configuration table, each a flat set of public
 * fields keyed by an int id, except GuidTipBase, which uses a string id, and ScenePreLoad, which
 * has none. The classes share no state and call nothing. Apart from FuncOpenDetail.ToString they
 * only hold data, so their values come from whatever code fills them. Field initializers supply
 * the few defaults a new instance starts with, and the rates marked per ten-thousand are plain
 * integers.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ArtConfig
{
    public int id;
    public float model_height;
    /// <summary>
    /// Starts at 0. The three initializers here are this class's only defaults; every other field
    /// starts at 0 or null.
    /// </summary>
    public int mat_type = 0;
    public float body_size = 1f;
    /// <summary>
    /// A float that starts at 0.9, unlike the integer per-ten-thousand rates in RobotBase and
    /// SpecPetBase.
    /// </summary>
    public float hit_rate = 0.9f;
    public string res_name;
    public string partical_name;
    public string idle_name;
    public string combatidle_name;
    public string run_name;
    public string attack_name;
    public string wound_name;
    public string wound_left_name;
    public string wound_right_name;
    public string wound_back_name;
    public string wound_down_name;
    public string wound_jidao_name;
    public string wound_up_name;
    public string wound_insky_name;
    public string wound_insky_left_name;
    public string wound_insky_right_name;
    public string wound_jifei_name;
    public string qishen_1_name;
    public string qishen_2_name;
    public string die_name;
    // 三段跳跃动作
    public string jumpstart_name;
    public string jumploop_name;
    public string jumpend_name;
    // 飞行动作
    public string flystart_name;
    public string flyidle_name;
    public string flymove_name;
    public string flyend_name;
   
    public string relive_name;
}

[System.Serializable]
public class AIBase
{
    public int id;
    // 技能类执行序号
    // 特定技能用1000以上序号
    public int sort_id;
    public int trigger_id;
    public string trigger_param;
    public int trigger_percent;
    public int trigger_interval;
    public int trigger_num;
    public int prepare_time;
    public string prepare_anim;
    public int prepare_partice;
    public int prepare_target_pos;
    public int need_shunyi;
    public int skill_id;
    public int skill_times;
    public int skill_period;
    public string machine_param;
    public int kill_all_summon;
}

[System.Serializable]
public class HitSoundConfig
{
    public int id;
    public int attack_type;
    public int enemy_mat_type;
    public int sound_id;
};

[System.Serializable]
public class HeadFrameBase
{
    public int id;
    public int show;
    public int equipid;
    public string tip;
};

[System.Serializable]
public class GangBattleRandScene
{
    public int id;
    public int scene_id;
    public string intro;
    public string title;
};

[System.Serializable]
public class ActiveModelBase
{
    public int id;
    public string client_style;
    /// <summary>
    /// An untyped Hashtable, so readers must cast each key and value. Unity's built-in serializer
    /// does not store non-generic collections, so it does not keep this field or the two below.
    /// </summary>
    public System.Collections.Hashtable rewards_2;
    public System.Collections.Hashtable rewards_1;
    public System.Collections.Hashtable rewards_3;
    public string desc;
};

[System.Serializable]
public class ItemBarBase
{
    public int id;
    public string fumo_add;
};

[System.Serializable]
public class AreaBase
{
    public int id;
    public string area;
    public string title;
    public string lang;
};

[System.Serializable]
public class HeadInfoConfig
{
    public int id;
    public string intro;
    public int self_hp_bar;
    public int self_title;
    public int self_pet_nick;
    public int self_pet_hp_bar;
    public int self_pet_master_nick;
    public int self_beast_master;
    public int other_hp_bar;
    public int other_title;
    public int other_pet_nick;
    public int other_pet_hp_bar;
    public int other_pet_master_nick;
    public int other_beast_master;
}

[System.Serializable]
public class ClothColorConfig
{
    public int id;
    /// <summary>
    /// Four separate arrays. Nothing here ties their lengths together, and each is null until it is
    /// assigned.
    /// </summary>
    public int[] cloth_ids;
    public int[] cloth_color_ids;
    public int[] hair_color_ids;
    public int[] hair_style_ids;
}

[System.Serializable]
public class HerosContitonBuffer
{
    public int id;
    public int gate_id;
    public int contion_fc;
    public int add_buffer;
}

[System.Serializable]
public class RobotBase
{
    public int id;
    public int prof;
    public int heti_in_pet_id;
    public int heti_out_pet_id;
    public int fight_pet_id;
    public int[] cloth_ids;
    public int[] weapon_ids;
    public int[] wing_ids;
    public int[] shenbing_ids;
    public string nick;
    public int level;
    // 血量
    public long max_hp;
    // 斗志
    public int douzhi;
    // 物攻下限
    public int min_attack;
    // 物攻上限
    public int max_attack;
    // 物防
    public int defence_phy;
    // 法防
    public int defence_magic;
    // 闪避率(万分比)
    public int dodge;
    // 暴击率(万分比)
    public int critical_hit;
    // 格挡率(万分比)
    public int parry;
    // 幸运值(万分比)(战神活动用)
    public int luck;
    // 增加伤害
    public int addi_harm;
    // 增加伤害比值
    public int addi_harm_perc;
    // 减少伤害
    public int reduce_harm;
    // 减少伤害比值
    public int reduce_harm_perc;
    // 必杀属性
    public int kill_force;
    public int fight_capacity;
    public int sb_skill_level;
}

[System.Serializable]
public class SpecPetBase
{
    public int id;
    public int pet_id;
    public int sort_id;
    public string nick;
    public int res_id;
    public int pic_id;
    public int quality;
    public int prof;
    // 体型
    public float body_size;
    public int level;
    public int skill_id;
    // 血量
    public long max_hp;
    // 斗志
    public int douzhi;
    // 物攻下限
    public int min_attack;
    // 物功上限
    public int max_attack;
    // 物防
    public int defence_phy;
    // 法防
    public int defence_magic;
    // 闪避率(万分比)
    public int dodge;
    // 暴击率(万分比)
    public int critical_hit;
    // 格挡率(万分比)
    public int parry;
    // 幸运值(万分比)(战神活动用)
    public int luck;
    // 增加伤害
    public int addi_harm;
    // 增加伤害比值
    public int addi_harm_perc;
    // 减少伤害
    public int reduce_harm;
    // 减少伤害比值
    public int reduce_harm_perc;
    // 必杀属性
    public int kill_force;
    // 战力
    public int fight_capacity;
}

[System.Serializable]
public class ItemGetBase
{
    public int id;
    public int function_id;
    public string function_name;
    public string sub_function_name;
    public int param1;
    public int param2;
    public int[] itemids;
    public string pic;
	public int guide_id;
	public int guide_itemid;
};

[System.Serializable]
public class CoinDozerBase
{
    public int id;
    public int equip_id;
    public string res_3d;
    public int mass;
    public string desc;
    public GameObject resGo;	// 找不到模型时，在游戏加载时进行赋值
    // 道具图标
    public string pic;
    // 道具个数
    public int number;
    // 获得的装备id，出现之前有装备的话，那将删除之前装备在出现
    public int get_equipid;
    public int type;
    public int ope_type;
}

[Serializable]
public class FriendsLevel
{
    public int id;
    public int friends_num;
    public int black_num;
}

[Serializable]
public class Strongpoint
{
    public int id;
    /// <summary>
    /// Stored as a long here, while RobotBase and SpecPetBase keep fight_capacity as an int.
    /// </summary>
    public long fight_capacity;
    /// <summary>
    /// An untyped ArrayList, so readers must cast each element. Like the Hashtable fields, Unity's
    /// built-in serializer does not store it.
    /// </summary>
    public System.Collections.ArrayList get_way;
};

[Serializable]
public class LevelStrong
{
    public int id;
    public int function_id;
    public string pic;
    public string title;
    public int sort_id;
    public string sort_name;
    public int star;
    public int order;
};

[Serializable]
public class StrongType
{
    public int id;
    public int function_id;
    public string pic;
    public string title;
};


[Serializable]
public class FuncOpenDetail
{
    public int id;
    public string title;
    public string desc;
    public int level;
    public int icon;
    public string cond;
    public string detail;

    public override string ToString()
    {
        // For id 5 and title "Bag" this returns "Id : 5, title : Bag". All the other fields are
        // left out.
        return string.Format("Id : {0}, title : {1}", id, title);
    }
};

[Serializable]
public class GoddessHoseBase
{
    public int id;
    public string nick;
    public string res_id;
    public string effect_id;
};

[Serializable]
public class DailyActiveInfo
{
    public int id;
    public int function_id;
    public string game_title;
    public string intro;
    public string pic;
    public bool up_flag;
};

[Serializable]
public class ChoiceQuestion
{
    public int id;
    public string title;
    public string option_title_1;
    public string option_title_2;
    public string option_desc_1;
    public string option_desc_2;
};

[Serializable]
public class GuidTipBase
{
    /// <summary>
    /// The only string id among these records, so lookups for it use text keys rather than ints.
    /// </summary>
    public string id;
    public string talker;
    public string intro;
    public string pic;
    public int pic_pos;
    public string param;
    public string text;
    public string audio;
}

[Serializable]
public class PreLoadGUIInfo
{
    public int id;
    public int res_id;
    public string title;
    public string lang_id;
};

[Serializable]
public class HorseAnimConfig
{
    public int id;
    public string idle_anim;
    public string run_anim;
};

[Serializable]
public class ScenePreLoad
{
    public int[] scene_ids;
    public int[] levels;
    public int[] task_ids;
    // 跳转的的目标场景Id
    public int[] dst_scene_ids = new int[] { };
};

// 女神约会，选择题相关
[Serializable]
public class GoddnessDateXuanyao
{
    public int id;
    public int goddness_id;
    public int sort_id;
    public string dialog;
};


[Serializable]
public class GoddnessDateQuestion
{
    public int id;
    public int goddness_id;
    public string dialog;
    public string lab_a;
    public string lab_b;
    /// <summary>
    /// 1: 代表lab_a 为正确答案。
    /// 2：代表lab_b为正确答案。
    /// </summary>
    public int answer;
};
