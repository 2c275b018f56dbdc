/*
 * Drives scene-object AI: monsters guard, attack and return, follow the main role or sleep; NPCs
 * patrol, idle, talk and show talk tips; and the Nvshen object follows its master. Public starters
 * queue an iterator as the next move command through SetNextCommand, and each iterator is a task
 * object holding a reference back to this behaviour. The shared guard ranges are reset from the
 * monster's base record on every AI start. They decide whether a patrol finds an enemy and whether
 * an attack strays too far. The update checks return false when an enemy appears, the object
 * strays too far, or a different enemy is nearer.
 */
using entity;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// Queues the local patrol as the next move command; with the config flag stop_monster_ai set,
    /// nothing is queued.
    /// </summary>
    public void StartGuard()
    {
        if (!BaseApp.config.stop_monster_ai)
        {
            SetNextCommand(Dingxiang.KtBegin("9Wei26YK174f16rGbq?f7"), 
                CmdType.Move, _MonsterPatrol_Local());
        }
    }
	
    /// <summary>
    /// attack_range is the radius the patrol searches for enemies; goback_range is how far from the
    /// attack start position an attack may go. StartMonsterAI passes view_dist and follow_dist
    /// here.
    /// </summary>
    public void SetMonsterInfo(float attack_range, float goback_range)
    {
        Trace(Dingxiang.KtBegin("KLy/8Kq16KQvKI9193zXw47Lnp/Ql0wc6T"), attack_range, goback_range);
        _guard_attack_range = attack_range;
        _guard_goback_range = goback_range;
    }
	
    #region Wait

    IEnumerator _MonsterPatrol_WaitMainWakeUp()
    {
        return new _MonsterPatrol_WaitMainWakeUpTask() { self = this };
    }

    IEnumerator _MonsterPatrol_Range(float x, float y, float radius)
    {
        return new _MonsterPatrol_RangeTask() { self = this, x = x, y=y, radius = radius};

    }
    #endregion


    IEnumerator _MonsterPatrol_Local()
    {
        return new _MonsterPatrol_LocalTask() { self = this };
    }

    /// <summary>
    /// Returns false as soon as an enemy is within attack range, true otherwise.
    /// </summary>
    bool _MonsterPatrol_MoveUpdate()
    {
        if (_MonsterPatrol_FindEnemy() != null)
        {
            return false;
        }
       
        return true;
    }
    ObjBehaviour _MonsterPatrol_FindEnemy()
    {
        // A range of zero or less turns the search off, so a patrol with it never finds an enemy.
        // This is why sleep AI replaces a zero range with 10.
        if(_guard_attack_range <= 0)
        {
            return null;
        }
        ObjBehaviour result = PluginMM.obj.FindNearestEnemy(this, _guard_attack_range, false);
        return result;
    }

    #region 攻击
    public bool IsGoBack
    {
        get
        {
            return _monster_attack_state == MonsterAttackState.GoBack;
        }
    }
    IEnumerator _MonsterAttack(ObjBehaviour target, bool attack_once = false)
    {
        return new _MonsterAttackTask() { self = this, target = target, attack_once = attack_once };
    }
	/// <summary>
	/// Returns false when any of three checks fails. First, the object is farther than goback range
	/// from where the attack began, for example 12 units away with a range of 11. Second, a ready
	/// AI exists while neither InBianshen nor InXuanFengzhan holds. Third, a different enemy is
	/// nearest.
	/// </summary>
	private bool _MonsterAttack_Update()
    {
        if (!IsNearBy(_monster_attack_start_pos, _guard_goback_range))
        {
            Trace(Dingxiang.KtBegin("LrK09riy6KGS6bO26YGi6KoY6aCC5byk54SI6YLl3caw42fjsbmteRdobyYdaXk="));
            return false;
        }

        if (!BufferAttrib.InBianshen && !InXuanFengzhan())
        {
            var ai = GetReadyAI();
            if (ai != null)
            {
                return false;
            }
        }

        // The 12-unit radius is fixed and independent of the guard ranges; finding no enemy, or
        // the current target again, keeps the attack going.
        ObjBehaviour new_target = PluginMM.obj.FindNearestEnemy(this, 12, false);

        bool result = true;
        if (new_target != null && new_target != AttackTarget)
        {
            result = false;
        }
        
        return result;
    }

   
    
    #endregion
    
    #region AI
    void OnAiTypeChange()
    {
        if(IsDead)
        {
            return;
        }
        // Entering Follow drops the attack target so the old enemy is not carried over; the
        // current command is stopped before the new AI starts.
        if (_obj_ai_type == ObjAIType.Follow)
        {
            _attack_target = null;
        }
        StopNow();
        StartMonsterAI();
    }
    public void StartMonsterAI()
    {
        // Only monsters get AI. Base_id must be present in MonsterBaseMap, and its ranges
        // overwrite the guard values on every start.
        if (Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
        {
            return;
        }
        entity.MonsterBase base_info = DB.MonsterBaseMap[Data.base_id];
        SetMonsterInfo(base_info.view_dist, base_info.follow_dist);
        
        switch (_obj_ai_type)
        {
            case ObjAIType.Default:
                {
                    StartGuard();
                    break;
                }
            case ObjAIType.Follow:
                {
                    StartMonsterFollow();
                    break;
                }
            case ObjAIType.Sleep:
                {
                    //沉睡
                    _is_sleeping = true;
                    // A zero attack range would leave the patrol unable to find enemies, so zero
                    // values fall back to 10 and 11 with a warning. The fallback goback range sits
                    // one unit past the fallback attack range.
                    if (_guard_attack_range == 0f)
                    {
                        Log.LogWarning(Dingxiang.KtBegin(
                            "44ykr6Cq6JeuSaKRkOedFYbyzeW49LfJvs7Xn6yT54yL57+g5LCM56ys6J6IYJ/j86PMjAh13RflTNHNzFbTDDGl7FfD8R2h8NqNSZ7EtLCtgWPSZWEleEPR0pb19kLwarLlft1ugdMk9tD59tN8wM3a7Y8qh8E8enCLW0153zQTog==")
                            );
                        _guard_attack_range = 10f;
                    }
                    if (_guard_goback_range == 0f)
                    {
                        Log.LogWarning(Dingxiang.KtBegin(
                            "44ykr6Cq6JeuSaKRkOedFYbyzeW49LfJvs7Xn6yT54yL57+g5LCM56ys6J6IYJ/j86PMjAh13RflTNHNzFbTDDGl7FfD8R2h8NqNSZ7EtLCtgWPSZWEleEPR0pb19kLwarLlft1ugdMk9tD59tN8wM3a7Y8qh8E8enCLW0153zQTog==")
                            );
                        _guard_goback_range = 11f;
                    }
                    StartGuard();
                    break;
                }
            
            // Any other AI type starts nothing.
            default: return;
        }
    }
    //跟随状态
   
    public void StartMonsterFollow()
    {
        // Only local AI follows. The main role becomes master, and this monster copies its aoi id
        // and camp. It is then added to the master's child aoi ids before auto-fight is queued.
        if (!_is_local_ai)
        {
            return;
        }
        ObjBehaviour master = PluginMM.mainRole.GetMainRole();
        
        _master = master;
        Data.master_aoi_id = master.Data.aoi_id;

        SetCamp( master.Data.zhenyin);
        master.AddChildAoiIds(Data.aoi_id);
        SetHeadState(ObjHeadState.Follow2);

        if (!BaseApp.config.stop_monster_ai)
        {
            SetNextCommand(Dingxiang.KtBegin("KLywl5uPl4jwnLe5UMFMrO1aX08rqQKPGkt6HoE/"), CmdType.Move, _StartAutoFight());
        }
    }
    void SetMonsterSleep(bool b)
    {
        // Ignored unless the AI type is Sleep; the head icon and _is_sleeping change together.
        if (_obj_ai_type != ObjAIType.Sleep)
        {
            return;
        }
        if(b)
        {
            SetHeadState(ObjHeadState.Sleep);
        }
        else
        {
            SetHeadState(ObjHeadState.None);
        }
        _is_sleeping = b;
    }
    #endregion
    public void StartTalkWithMe(ObjBehaviour target)
    {    
        // Hands the talk routine to Interrupt on the main task; StopTalk ends it by stopping the
        // current command.
        Interrupt(_main_task, _TalkWithMe(target));
    }
    IEnumerator _TalkWithMe(ObjBehaviour target)
    {
        return new _TalkWithMeTask() { self = this, target=target};
    }
    public void StopTalk()
    {
        StopNow();
    }
    #region Oper
    /// <summary>
    /// The float list is passed unchanged to the patrol task.
    /// </summary>
    public void StartNpcPatrol(List<float> path)
    {
        SetNextCommand(Dingxiang.KtBegin("CLqKi/6g6K6joPK36KChw77Tw6jflo3SoJjEtUg+/R+Vvog="), CmdType.Move, _NpcPatrol(path));
    }
    IEnumerator _NpcPatrol(List<float> path)
    {
        return new _NpcPatrolTask() { self = this, path = path };
    }
    IEnumerator _NpcPatrol_Pos(float x, float y)
    {
        return new _NpcPatrol_PosTask() { self = this, x = x, y = y };
    }
    public void SelectTarget(ObjBehaviour target)
    {

    }
    IEnumerator _NpcIdle()
    {
        return new _NpcIdleTask() { self = this };
    }

    public void StarTalkTip(NpcTalkTipsHandler tips_handler, entity.NpcBase npc_base)
	{
		// The tip task is created once and reused. A new tip routine starts only when the previous
		// one is no longer running, so repeat calls made while it runs are ignored.
		if (_talk_tip_task == null)
		{
            _talk_tip_task = AddTask(true);
        }
        if (!_talk_tip_task.IsRunning)
        {
            _talk_tip_task.Start(_TalkTip(tips_handler, npc_base));
        }
    }
    IEnumerator _TalkTip(NpcTalkTipsHandler tips_handler, entity.NpcBase npc_base)
    {
        return new _TalkTip_Task() { self = this, tips_handler = tips_handler, npc_base = npc_base };
    }
    #endregion

    #region 女神
    public void NvshenFollowMaster()
    {
        SetNextCommand(Dingxiang.KtBegin("CLywl6iW64XU5qCW5ABj0K8v172D05/l17lfb7S2GqKujg=="), CmdType.Move, _NvshenFollowMaster());
    }

    #endregion
}
