/*
 * Handles head-info display rules, the end of forward movement, entity removal, monster state
 * reset and the yes/no checks that decide whether a pet attacks or follows its master. The
 * nickname and HP-bar checks each read a HeadInfoConfig from GetHeadInfoConfig. That lookup falls
 * back to config entry 1 when there is no scene behaviour or when the scene's head-info type has
 * no entry. The two visibility setters re-run CheckHeadInfoVisible only when their flag actually
 * changes.
 */
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// Sends the score change to the main UI panel for any object, unlike ShowJifenChange below.
    /// </summary>
    public void ShowFenshuChange(int value)
    {
        PluginMM.mainui.prop_change_panel.PlayFenshu(value);
    }

    public void ShowJifenChange(int value)
    {
        // Points changes for objects other than the main role are dropped without display.
        if (IsMainRole)
            PluginMM.mainui.prop_change_panel.PlayJiFen(value);
    }

    public bool HeadInfoVisibleDistance
    {
        get
        {
            return _headinfo_visible_distance;
        }
        set
        {
            // Returning early on an unchanged value means CheckHeadInfoVisible runs only when the
            // flag flips.
            if (_headinfo_visible_distance == value) return;
            _headinfo_visible_distance = value;
            //显示隐藏大小检测
            CheckHeadInfoVisible();
        }
    }

    public bool HeadInfoVisibleLogic
    {
        get
        {
            return _headinfo_visible_logic;
        }
        set
        {
            if (_headinfo_visible_logic == value) return;
            // A second, separate flag that feeds the same visibility check as the distance flag.
            _headinfo_visible_logic = value;
            CheckHeadInfoVisible();
        }
    }

    // 实际是否显示头顶信息 
    public bool HeadVisible
    {
        get
        {
            // Reports whether the head-info object exists now, so it can differ from the two flags
            // until CheckHeadInfoVisible has created or removed it.
            return _headinfo != null;
        }
    }

    private bool NeedShowMasterNick()
    {
        // The config is fetched on every call, so a change in the scene's head-info type applies
        // at the next call.
        HeadInfoConfig head_info_config = GetHeadInfoConfig(this);
        bool need_show = false;
        // Any aoi_type not listed goes to default and leaves need_show false.
        switch (Data.aoi_type)
        {
        case 11:
            var beast_base = DB.BeastBaseMap[Data.base_id];
            // When is_follow is 1 the nickname is hidden whatever the config says, because this is
            // checked before the self/other branch.
            if (beast_base.is_follow == 1)
            {
                need_show = false;
            }
            else if (IsMainRoleOrOther)
            {
                need_show = head_info_config.self_beast_master == 1;
            }
            else
            {
                need_show = head_info_config.other_beast_master == 1;
            }
            break;
        case 2:
            if (IsMainRolePet)
            {
                need_show = head_info_config.self_pet_master_nick == 1;
            }
            else
            {
                need_show = head_info_config.other_pet_master_nick == 1;
            }
            break;
        case 8:
        // Both of these types show the nickname without consulting the config.
        case 23:
            need_show = true;
            break;
        default:
            break;
        }

        return need_show;
    }

    private HeadInfoConfig GetHeadInfoConfig(ObjBehaviour obj)
    {
        HeadInfoConfig info;
        // With no scene behaviour there is no head-info type to look up, so entry 1 is used
        // directly.
        if (_scene_behavior == null)
        {
            // 保证渲染模式一定能拿到头顶信息
            info = DB.HeadInfoConfigMap[1];
        }
        else
        {
            HeadInfoType headinfo_type = _scene_behavior.GetHeadInfoConfig(obj);
            int id = (int)headinfo_type;
            // Missing ids are logged and replaced with entry 1, so callers still receive a config
            // as long as entry 1 exists.
            if (DB.HeadInfoConfigMap.HasKey(id))
            {
                info = DB.HeadInfoConfigMap[id];
            }
            else
            {
                Log.LogError("head info config missing, type: {0}", headinfo_type.ToString());
                info = DB.HeadInfoConfigMap[1];
            }
        }

        return info;
    }

    private bool NeedShowHpBar()
    {
        HeadInfoConfig head_info_config = GetHeadInfoConfig(this);
        
        bool need_show = false;

        switch (Data.aoi_type)
        {
        case 3:
        case 1:
            // Both types use the same self/other HP-bar flags, and "self" is decided by IsMainRole
            // alone.
            if (IsMainRole)
            {
                need_show = head_info_config.self_hp_bar == 1;
            }
            else
            {
                need_show = head_info_config.other_hp_bar == 1;
            }
            break;
        case 2:
            if (IsMainRolePet)
            {
                need_show = head_info_config.self_pet_hp_bar == 1;
            }
            else
            {
                need_show = head_info_config.other_pet_hp_bar == 1;
            }
            break;
        case 4:
            need_show = true;
            break;
        case 5:
            // The order matters: death hides the bar first, then the fixed base_id range, then
            // stall and tower objects force it on, and only after that is the timer checked.
            if (IsDead)
            {
                need_show = false;
            }
            else if (Data.base_id >= 60003001 && Data.base_id <= 60003010)
            {
                need_show = false;
            }
            else if (ObjUtils.IsStallMonster(_data) || ObjUtils.IsMobaTowerOrHome(_data))
            {
                need_show = true;
            }
            else
            {
                // For example, with an expiry of 5000 the bar shows at game time 4999 ms and hides
                // at 5000 ms.
                need_show = TimeUtils.GetGameTimeMs() < _monster_show_headinfo_expire;
            }
            break;
        default:
            break;
        }

        return need_show;
    }

    private void ForwardBegin()
    {
        Trace("ForwardBegin");
    }

    private void ResetNormalSkill()
    {
        _use_loop_normal_skill = false;
        _need_reset_normal_skill = false;
    }

    private void ForwardEnd()
    {
        Trace("ForwardEnd");
        _forward_count = 0;
        // The count is reset and movement stopped before the notice is sent, so listeners see the
        // stopped state.
        StopMove();

        Notice(ObjNotice.OnForwardEnd);
    }

    private void DestoryEntity()
    {
        // The fake-player entry and the fight pet are removed before the object itself is removed
        // by its aoi_id.
        PluginMM.obj.RemoveFakePlayer(this);

        if (FightPet != null)
        {
            PluginMM.obj.RemoveObject(FightPet);
        }

        PluginMM.obj.RemoveObject(Data.aoi_id);
    }

    private bool InUsingLongNormalAttack()
    {
        // This is true only while InXuanFengzhan holds and the attack target exists and is alive.
        if (!InXuanFengzhan() || AttackTarget == null || AttackTarget.IsDead)
        {
            return false;
        }

        return true;
    }

    private void InitMonsterState()
    {
        Trace("InitMonsterState");
        _monster_attack_state = MonsterAttackState.Idle;
        // The state and buffs are reset for every object; only aoi_type 5 goes on to the HP check.
        ClearBuff(true);

        if (_data.aoi_type != 5)
        {
            return;
        }

        var monster_base = DB.MonsterBaseMap[_data.base_id];
        if (monster_base.is_homing_max_hp != 0)
        {
            FullHp();
        }
    }

    /// <summary>
    /// 设置当前npc是否处于对话状态
    /// </summary>
    private void ResetTalkState()
    {
        _is_talk = false;
    }

    private void RemoveSelf()
    {
        PluginMM.obj.RemoveObject(_data.aoi_id);
    }

    private bool NeedAttackToFollow()
    {
        bool result = false;
        // Both conditions must hold: the object is not within 4 of _master and no enemy is found
        // automatically.
        if (!IsNearBy(_master, 4f) && _AutoGetEnemy() == null)
        {
            result = true;
        }

        return result;
    }

    private bool AutoGetAndAttackToFollow()
    {
        bool result = false;

        ObjBehaviour attack_target = PluginMM.obj.FindNearestEnemy(this, 1000, false);

        // The result is true only when FindNearestEnemy finds nothing.
        if (attack_target == null) {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    private bool RefuseAttackToFollow()
    {
        bool result = false;
        // This uses the same condition as InUsingLongNormalAttack: the target is alive and
        // InXuanFengzhan holds.
        if (AttackTarget == null || AttackTarget.IsDead || !InXuanFengzhan()) {
            result = false;
        } else {
            result = true;
        }

        return result;
    }
    
    private bool RefuseAttackAndFollowIdleWithYunChus()
    {
        bool need_follow = false;
        // A null master gives false; otherwise the master's action for the pet must be Idle and no
        // enemy may be found automatically.
        if (_master != null)
        {
            ActionInfo info = _master.GetActionForPet();
            if (info.type == ActionType.Idle && _AutoGetEnemy() == null)
            {
                need_follow = true;
            }
        }

        return need_follow;
    }

    private void ClearInJifei()
    {
        _in_jifei_interrupt = false;
    }
}
