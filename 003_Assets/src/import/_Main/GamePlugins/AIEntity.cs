/*
 * Holds one configured AI skill entry and its runtime use counters. CanBeUse passes only when the
 * cooldown has elapsed, the use limit is not reached, the condition picked by trigger_id holds and
 * a random roll succeeds. OnUse records the use time and count and predicts when the skill will
 * finish. A failed roll also calls OnUse, so it uses up the cooldown and one use.
 */
using System;
using UnityEngine;
using System.Collections;

public class AIEntity {
    public int id;

    //触发
    public int trigger_id;                  //AI触发器ID
    public Hashtable trigger_params;        //AI触发参数
    public float trigger_percent;           //AI触发概率 0~1
    public float trigger_interval;          //AI触发冷却时间  总冷却
    public int trigger_num;                 //AI触发次数
    public string trigger_text;             //AI触发文字

    //准备
    public int prepare_msec;                //AI释放技能前摇
    public string prepare_anim;             //AI前摇动作
    public string prepare_partice;          //AI前摇特效 
    public string prepare_partice_target;
    public float prepare_partice_height;    //AI前摇特效高度 
    public int prepare_target_pos;          //0施法者,1目标位置

    public int play_skill_msec;             //AI释放技能时间
    public int play_skill_id;               //AI释放技能ID
    public int play_skill_times;			//AI虚空能量使用次数
    public float play_skill_interval;       //AI虚空能量释放间隔时间
	
    public int play_cool_msec;              //AI释放技能冷却时间
    
    public int ai_cool_msec;                //结束AI冷却
    
    public string machine_param;            //有限状态机参数 0状态开始，1->需要走到x位置，2->需要走到y位置,3->需要走到z位置...

    public int need_shunyi;                 //是否需要瞬移到目标

    public int kill_all_summon;             //死亡时要杀死召唤物，用于大梦假死

    public int sound_id;                    //技能音效ID
    
    //计时
	private long _last_use_time;            //上次使用时间
    /// <summary>
    /// Number of uses so far, counted by OnUse and compared against trigger_num.
    /// </summary>
    private long _used_time;                //已经使用次数
    //临时数据
	public Vector3 prepare_pos;				//准备位置
	public long simulate_end_time;          //预计释放技能的结束时间
    
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool CanBeUse(ObjBehaviour obj)
    {
        long cur_time = TimeUtils.GetGameTimeMs();

        // A _last_use_time of zero or less means the skill was never used, so the check passes.
        // trigger_interval is in seconds and is turned into ms, so 2.5 becomes 2500.
        bool use_interval = _last_use_time <= 0 || cur_time - _last_use_time >= (long)(trigger_interval * 1000f);
        if(!use_interval)
			return false;

		// A trigger_num of zero or less means there is no use limit.
		if(trigger_num > 0 && _used_time >= trigger_num)
			return false;

		if(!CheckCondition(obj))
			return false;

        // A percent of 1 or more skips the roll.
        if(trigger_percent >= 1.0f)
			return true;

		// The roll is an integer from 0 to 99. With a percent of 0.3 the threshold is 30, so rolls
		// 31 to 99 fail and 0 to 30 pass (31 in 100).
		if(UnityEngine.Random.Range(0, 100) > trigger_percent * 100.0f)
		{
			OnUse();
			return false;
		}

        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool CheckCondition(ObjBehaviour obj)
    {
        float distance_min_limit = 0.0f;
        float distance_max_limit = 0.0f;
        float distance = 0f;

        bool is_conformed = true;
        switch (trigger_id)
        {
            case 1: //AI发动自身HP<=x%
                if(trigger_params.ContainsKey("HP_lower_limit"))
                {
                    float limit = float.Parse(trigger_params["HP_lower_limit"].ToString());
                    // The parameter is a percent, so 30 is compared as 0.3 against the HP
                    // fraction.
                    is_conformed = obj.Data.GetUIHpInfo() <= limit/100f;
                }
                else
                {
                    is_conformed = false;
                }
                break;

            case 2:
                // Trigger id 2 never passes.
                is_conformed = false;
                break;

            case 3: //AI发动一定范围限制
                if (obj.AttackTarget != null)
                {
                    if (trigger_params.ContainsKey("DistanceMax"))
                    {
                        distance_max_limit = float.Parse(trigger_params["DistanceMax"].ToString());
                    }
                    else
                    {
                        // With DistanceMax missing, the max is 0, so only a distance of exactly 0
                        // passes.
                        distance_max_limit = 0;
                    }

                    if (trigger_params.ContainsKey("DistanceMin"))
                    {
                        distance_min_limit = float.Parse(trigger_params["DistanceMin"].ToString());
                    }
                    else
                    {
                        distance_min_limit = 0;
                    }

                    // Distance2D between this object's position and its attack target's position.
                    distance = VectorUtils.Distance2D(obj.Data.pos, obj.AttackTarget.Data.pos);
                    is_conformed = distance >= distance_min_limit && distance <= distance_max_limit;
                }
                else
                {
                    is_conformed = false;
                }
                
                break;
                
            case 4: //目标眩晕时发动
                is_conformed = obj.AttackTarget != null && obj.AttackTarget.IsVertigo;
                break;
            case 5: //只对召唤物生效
                is_conformed = obj.SummonCount > 0;
                break;
            default:
                // Unknown ids are logged and rejected.
                Log.LogError("AIEntity : unknown trigger id {0}", trigger_id);
                is_conformed = false;
                break;
            
        }

        return is_conformed;
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnUse()
	{
        _last_use_time = TimeUtils.GetGameTimeMs();
        _used_time++;
        //模拟整个AI的结束时间=开始时间+冷却时间-准备时间
        simulate_end_time = _last_use_time + play_cool_msec - prepare_msec;
	}
}
