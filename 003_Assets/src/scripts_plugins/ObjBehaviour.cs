/*
 * Links a scene object to its related objects and drives its jump and skill movement.
 * UpdateObjects finds the master by id and caches it, and the master records this object's id so
 * RemoveAllChilds can remove it later. _StartFight takes the object off the board and plays its
 * show, skill and hide animations while facing the target. It then puts the object back on the
 * board, sends the attack through PluginMM.fight and runs an optional check. _Attack moves the
 * object with _JumpToPos, a timed arc between two points. StartXuanfengZhan stores the whirlwind
 * end time and, if it is still active, attaches a visual effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour {
    #region QuickVar
    public ObjBehaviour Master
    {
        get { return _master; }
    }
    public ObjBehaviour SelfKiller
    {
        get { return _self_killer; }
        set { _self_killer = value; }
    }
    public ObjBehaviour FollowNvShen
    {
        get { return _follow_nvshen; }
        set { _follow_nvshen = value; }
    }
    public ObjBehaviour FollowSpirit
    {
        get { return _follow_spirit; }
        set { _follow_spirit = value; }
    }
    /// <summary>
    /// Every assignment resets _attack_target_has_fight to false, even when the same target is
    /// assigned again.
    /// </summary>
    public ObjBehaviour AttackTarget
    {
        get { return _attack_target; }
        set
        {
            _attack_target = value;
            _attack_target_has_fight = false;
        }
    }
    public ObjBehaviour LocalUnMoveableBeast
    {
        get { return _local_follow_unmoveable_beast; }
    }
    public ObjBehaviour LocalMoveableBeast
    {
        get { return _local_follow_moveable_beast; }
    }
	public ObjBehaviour FightPet
	{
		get { return _fight_pet; }
	}
    #endregion

    /// <summary>
    /// Moves the object along an arc to (x, y) on the ground plane over jump_time seconds, one step
    /// per frame. At the end it snaps to the exact point and re-adds the object to the board.
    /// </summary>
    private IEnumerator _JumpToPos(int move_type, float x, float y)
    {
        float cur_time = 0;
        // Default duration, used only when the animation has no state whose name starts with the
        // jump prefix.
        float jump_time = 0.5f;

        GlobalBehaviour gb = GlobalBehaviour.Instance;
        // Only a move_type of 0 with fixed self-moves enabled uses the grid-corrected position;
        // any other case keeps x and y and takes the height from the board_y of the current
        // zhenyin.
        if (gb.IsSelfMoveToPosFixed && move_type == 0)
        {
            Vector3 new_pos;
            new_pos = gb.gridmanager.GetPositionCorrection(x, 0, y);
            CheckAndSetDirection(new_pos.x, new_pos.z);

            Vector3 start_pos = transform.position;
            Renderer renderer = GetComponentInChildren<Renderer>();
            Animation anim = GetComponentInChildren<Animation>();
            // If a show or hide clip is playing, its current time becomes the starting point, so
            // the jump begins partway through instead of at zero.
            if (anim != null)
            {
                for (IEnumerator e = anim.GetEnumerator(); e.MoveNext();)
                {
                    AnimationState state = (AnimationState)e.Current;
                    if (anim.IsPlaying(state.name) && (state.name.StartsWith(AniConfig.Animation_Show) || state.name.StartsWith(AniConfig.Animation_Hide)))
                        cur_time = state.time;
                    if (state.name.StartsWith(AniConfig.Animation_Jump))
                        jump_time = state.length;
                }
            }
            while (cur_time < jump_time)
            {
                // The term 4·t·(1−t) is 0 at both ends and 1 at t = 0.5, so the height peaks at
                // 2.5 and the vertical offset at 12.5. For example, at t = 0.25 h is 10·0.25·0.75
                // = 1.875 and the offset is 9.375.
                float h = 2.5f * 4 * (cur_time / jump_time) * (1 - cur_time / jump_time);
                float offset_y = h * 5;
                transform.position = Vector3.Lerp(start_pos, new_pos, cur_time / jump_time) + new Vector3(0, offset_y, 0);
                cur_time += Time.deltaTime;
                yield return null;
            }
            // Sets the exact target because the last frame's time step usually stops short of
            // jump_time.
            transform.position = new_pos;
            gb.obj.AddToBoard(this);
        }
        else
        {
            Vector3 new_pos = new Vector3(x, DB.ZhenYinMap[Data.zhenyin].board_y, y);
            CheckAndSetDirection(new_pos.x, new_pos.z);

            Vector3 start_pos = transform.position;
            Renderer renderer = GetComponentInChildren<Renderer>();
            Animation anim = GetComponentInChildren<Animation>();
            if (anim != null)
            {
                for (IEnumerator e = anim.GetEnumerator(); e.MoveNext();)
                {
                    AnimationState state = (AnimationState)e.Current;
                    if (anim.IsPlaying(state.name) && (state.name.StartsWith(AniConfig.Animation_Show) || state.name.StartsWith(AniConfig.Animation_Hide)))
                        cur_time = state.time;
                    if (state.name.StartsWith(AniConfig.Animation_Jump))
                        jump_time = state.length;
                }
            }
            while (cur_time < jump_time)
            {
                float h = 2.5f * 4 * (cur_time / jump_time) * (1 - cur_time / jump_time);
                float offset_y = h * 5;
                transform.position = Vector3.Lerp(start_pos, new_pos, cur_time / jump_time) + new Vector3(0, offset_y, 0);
                cur_time += Time.deltaTime;
                yield return null;
            }

            transform.position = new_pos;
            gb.obj.AddToBoard(this);
        }
        yield break;
    }

    /// <summary>
    /// Finds and caches the master once. It returns at once when master_aoi_id is 0 (no master) or
    /// when the master is already cached. If the lookup fails it stays null, and a later call tries
    /// again.
    /// </summary>
    private void UpdateObjects()
    {
        bool b = false;
        if (Data.master_aoi_id != 0)
        {
            b = _master != null;
        }
        else
        {
            b = true;
        }
        if (b)
        {
            return;
        }

        _master = PluginMM.obj.GetObject(Data.master_aoi_id, false);
        if (_master == null)
        {
            return;
        }

        // Lets the master reach its pet through FightPet and IsFightPetAlive.
        if (Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET)
            _master._fight_pet = this;
        if (_master.Data.appear != null)
        {
            UpdateHead_OwnerInfo();
        }
        Data.zhenyin = _master.Data.zhenyin;
        // This runs only on the call that first resolves the master, so the id is registered once,
        // as long as _master stays set.
        _master.AddChildAoiIds(Data.aoi_id);

        return;
    }
    public void RemoveFollowObjects()
    {
        RemoveFollowBeasts();
        RemoveFollowTrap();
    }
    /// <summary>
    /// Removes every registered child object by id and then drops the list; AddChildAoiIds creates
    /// a new one on the next add.
    /// </summary>
    public void RemoveAllChilds()
    {
        if (_childs_aoi_ids != null)
        {
            for (IEnumerator e = _childs_aoi_ids.GetEnumerator(); e.MoveNext(); )
            {
                int id = (int)e.Current;
                PluginMM.obj.RemoveObject(id);
            }
            _childs_aoi_ids.Clear();
        }
        _childs_aoi_ids = null;
        return;
    }

    public void RemoveFollowBeasts()
    {
        if (_local_follow_moveable_beast != null)
        {
            PluginMM.obj.RemoveObject(_local_follow_moveable_beast.Data.aoi_id);
        }
        if (_local_follow_unmoveable_beast != null)
        {
            PluginMM.obj.RemoveObject(_local_follow_unmoveable_beast.Data.aoi_id);
        }
    }
    public void RemoveFollowTrap()
    {
        if (_local_trap != null)
        {
            PluginMM.obj.RemoveObject(_local_trap.Data.aoi_id);
        }
    }
    public ObjBehaviour FollowBeast { get { return _follow_beast; } set { _follow_beast = value; } }
    public ObjBehaviour UnMoveAbleBeast { get { return _unmoveabel_beast; } set { _unmoveabel_beast = value; } }
    /// <summary>
    /// Clears the reference after removal, so calling this again does nothing.
    /// </summary>
    private void RemoveNvshen()
    {
        if (FollowNvShen != null)
        {
            PluginMM.obj.RemoveObject(FollowNvShen.Data.aoi_id);
            FollowNvShen = null;
        }
        return;
    }

    private void RemoveSpirit()
    {
        if (_follow_spirit != null)
        {
            PluginMM.obj.RemoveObject(_follow_spirit.Data.aoi_id);
            _follow_spirit = null;
        }
        return;
    }
    /// <summary>
    /// Creates the list on first use, so it stays null while there are no children. Duplicate ids
    /// are not filtered.
    /// </summary>
    private void AddChildAoiIds(int aoi_id)
    {
        if (_childs_aoi_ids == null)
        {
            _childs_aoi_ids = new List<int>();
        }
        _childs_aoi_ids.Add(aoi_id);
    }
    /// <summary>
    /// Returns false when there is no fight pet; otherwise it reports the pet's own IsAlive.
    /// </summary>
    public bool IsFightPetAlive()
    {
        ObjBehaviour ob = FightPet;
        if (ob == null) return false;
        return ob.IsAlive;
    }

    #region 战斗结果
    public ObjFightResult CurrentFightResult { get { return _current_fight_result; } }
    public bool IsPlayingFight { get { return _is_playing_fight; } }
    public entity.SkillBase LastPlayingSkill { get { return _last_play_skill; } }
    /// <summary>
    /// Runs a skill's lead-in before the attack is sent. Air and ride skills exit before anything
    /// happens, so they never reach Attack or the check. If can_move is false, the animation steps
    /// are skipped and the attack is sent at once.
    /// </summary>
    private IEnumerator _StartFight(entity.SkillBase sbase, ObjBehaviour target, bool can_move, Vector3 target_pos, CheckHandler check)
    {
        if (sbase.zhushen_air || sbase.sort_id == (int)EnumSkillSort.ChangCheng_Ride_Skill || sbase.sort_id == (int)EnumSkillSort.YRXB_Ride_Skill) yield break;
        SetAttackBlock(false, sbase);

        if (can_move)
        {
            GlobalBehaviour gb = GlobalBehaviour.Instance;
            // The object stays off the board while it moves and is added back only after it snaps
            // to target_pos.
            gb.obj.RemoveFromBoard(this);
            UpdateHead_ShowHp(true);
            Animation anim = GetComponentInChildren<Animation>();
            Animation show_anim = null;
            Animation hide_anim = null;
            Animation attack_anim = null;
            string attack_next_state = AniConfig.Animation_Oppose;
            if (anim != null)
            {
                // show_anim, hide_anim and attack_anim each point to the same Animation component;
                // they are set only when a state with the matching name exists, and each acts as a
                // flag for the step that needs that clip.
                for (IEnumerator e = anim.GetEnumerator(); e.MoveNext(); )
                {
                    AnimationState state = (AnimationState)e.Current;
                    if (state.name == AniConfig.Animation_Show)
                        show_anim = anim;
                    if (state.name == AniConfig.Animation_Hide)
                        hide_anim = anim;
                    if (state.name == sbase.animation_name)
                        attack_anim = anim;
                    if (anim.IsPlaying(state.name) && state.name != AniConfig.Animation_Show && state.name != AniConfig.Animation_Hide)
                        attack_next_state = state.name;
                }
            }

            if (show_anim != null)
            {
                anim.Play(AniConfig.Animation_Show);
                while (show_anim[AniConfig.Animation_Show].normalizedTime < 1.0f)
                {
                    yield return null;
                }
            }
            if (attack_anim != null)
            {
                if (anim != null)
                {
                    // Sets every other state's weight to 0 so only the skill, show and hide clips
                    // can be seen.
                    for (IEnumerator e = anim.GetEnumerator(); e.MoveNext(); )
                    {
                        AnimationState state = (AnimationState)e.Current;
                        string n = state.name;
                        if (n == sbase.animation_name || n == AniConfig.Animation_Show || n == AniConfig.Animation_Hide) continue;
                        anim.Blend(n, 0, 0);
                    }
                }

                AnimationState eastart_state = null;
                AnimationState easend_state = null;
                // When the skill's animation name is the start and end names joined, the two part
                // clips are added under their own names and played in turn while the combined clip
                // runs.
                if (string.Compare(AniConfig.Animation_EaStart + AniConfig.Animation_EaEnd, sbase.animation_name) == 0)
                {
                    eastart_state = attack_anim[AniConfig.Animation_EaStart];
                    easend_state = attack_anim[AniConfig.Animation_EaEnd];
                    attack_anim.AddClip(eastart_state.clip, AniConfig.Animation_EaStart);
                    attack_anim.AddClip(easend_state.clip, AniConfig.Animation_EaEnd);
                }

                attack_anim.CrossFade(sbase.animation_name, 0);
                while (attack_anim[sbase.animation_name].normalizedTime < 1.0f)
                {
                    Vector3 direction = target_pos - transform.position;
                    // Faces target_pos each frame unless it is within 0.01 on both x and z, where
                    // Atan2 of a near-zero vector would give a meaningless angle.
                    if (Mathf.Abs(direction.x)>0.01 || Mathf.Abs(direction.z)>0.01)
                    {
                        float angle = Mathf.Atan2(direction.z, direction.x);
                        CharactorController cc = GetComponent<CharactorController>();
                        if (cc != null)
                        {
                            cc.SetOrientation(angle);
                        }
                    }

                    if (string.Compare(AniConfig.Animation_EaStart + AniConfig.Animation_EaEnd, sbase.animation_name) == 0)
                    {
                        // When the start part finishes, its clip is removed and the end part
                        // plays. When the end part finishes, both clips are added back and the
                        // start part plays again, so the two alternate until the combined state
                        // reaches normalizedTime 1.
                        if (attack_anim.IsPlaying(AniConfig.Animation_EaStart) && attack_anim[AniConfig.Animation_EaStart].normalizedTime >= 1.0)
                        {
                            attack_anim.RemoveClip(eastart_state.clip);
                            attack_anim.CrossFade(AniConfig.Animation_EaEnd, 0);
                        }
                        if (attack_anim.IsPlaying(AniConfig.Animation_EaEnd) && attack_anim[AniConfig.Animation_EaEnd].normalizedTime >= 1.0)
                        {
                            attack_anim.RemoveClip(easend_state.clip);
                            attack_anim.AddClip(eastart_state.clip, AniConfig.Animation_EaStart);
                            attack_anim.AddClip(easend_state.clip, AniConfig.Animation_EaEnd);
                            attack_anim.CrossFade(AniConfig.Animation_EaStart, 0);
                        }
                    }

                    yield return null;

                }
            }
            transform.position = target_pos;
            gb.obj.AddToBoard(this);
            if (hide_anim != null)
            {
                anim.Play(AniConfig.Animation_Hide);
                while (hide_anim[AniConfig.Animation_Hide].normalizedTime < 1.0f)
                {
                    yield return null;
                }
            }
            // Show plays again after hide; the loop waits until the clip's normalizedTime reaches
            // 1.
            if (show_anim != null)
            {
                anim.Play(AniConfig.Animation_Show);
                while (show_anim[AniConfig.Animation_Show].normalizedTime < 1.0f)
                {
                    yield return null;
                }
            }
        }

        Attack(sbase, target, target_pos);
        // The check runs once, after the attack has been sent; if it fails, StopNow is called.
        if (check != null) CheckUpdate(check);
    }
    /// <summary>
    /// Skills with sort_id 0 never change the block state. For others, false clears the block and
    /// true sets it.
    /// </summary>
    private void SetAttackBlock(bool b, entity.SkillBase sbase)
    {
        if (sbase.sort_id == 0)
        {
            return;
        }
        if (!b)
        {
            ClearBlock();
        }
        else
        {
            SetBlock();
        }
    }
    /// <summary>
    /// Only skills with a nonzero jump_type move. The jump coroutine is stepped here, yielding once
    /// per step, so the jump runs inside this coroutine instead of as a separate one.
    /// </summary>
    private IEnumerator _Attack(entity.SkillBase sbase, ObjBehaviour target_obj, Vector3 target_pos)
    {
        int move_type = sbase.jump_type;
        if (0 != move_type)
        {
            GlobalBehaviour gb = GlobalBehaviour.Instance;
            var ie = _JumpToPos(move_type, target_pos.x, target_pos.z);
            while (ie.MoveNext())
            {
                yield return null;
            }
        }
        yield break;
    }
    private IEnumerator _PlayFight(ObjFightResult result)
    {
        yield break;
    }
    #endregion

    #region 上坐骑特效
    public void StartXuanfengZhan(long end_time, int skill_id)
    {
        // The voice line plays only for the main role with role appearance data. Gender 1 uses
        // sound_id and any other value uses female_sound_id, and a sound id of 0 or less plays
        // nothing.
        if (IsMainRole && Data.appear != null)
        {
            RoleAppearData rad = Data.appear as RoleAppearData;
            if (rad != null)
            {
                int sound;
                entity.SkillBase sbase = DB.SkillBaseMap[skill_id];
                sound = rad.gender == 1 ? sbase.sound_id : sbase.female_sound_id;

                if (sound > 0)
                {
                    SoundManager.PlaySpeak(sound);
                }
            }
        }

        // The end time must be stored before InXuanFengzhan is checked, because an end time at or
        // before now clears the state first.
        SetXuanFengZhanEndTime(end_time, skill_id);
        if (!InXuanFengzhan())
        {
            return;
        }
        Notice(ObjNotice.OnXuanFengZhanEnter);

        string tag = null;
        // Players and robots get one of two looked-up tags, depending on whether the skill's
        // sort_id is 4. Other objects use the default tag unless they are monsters with resource
        // id 3103019.
        if (ObjUtils.IsPlayerOrRobot(Data.aoi_type))
        {
            if (DB.SkillBaseMap[skill_id].sort_id == 4)
            {
                tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10161);
            }
            else
            {
                tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10158);
            }
        }
        else
        {
            tag = "xuanfengzhan_effect";
            if (Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && DB.MonsterBaseMap[Data.base_id].res_id == 3103019)
            {
                tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10159);
            }
        }
        // The effect is attached at the "center" anchor with no offset.
        AddAttachment("center", tag, Vector3.zero, 1.0f, false);
    }
    private void SetXuanFengZhanEndTime(long time, int skill_id)
    {
        // Clears the state for a non-positive time or one not in the future. For example, a time
        // equal to the current game time in milliseconds also clears it.
        if (time <= 0 || time <= TimeUtils.GetGameTimeMs())
        {
            ClearXuanFengZhan();
            m_xunfengzhan_skill_id = 0;
            return;
        }
        m_xunfengzhan_end_time = time;
        m_xunfengzhan_skill_id = skill_id;
    }
    #endregion

    //转向平面上的一点
    private void CheckAndSetDirection(float x, float z)
    {
        // Keeps the object's own height so the turn stays on the horizontal plane.
        LookAt(new Vector3(x, Data.pos.y, z), false);
    }

    //头顶血条的显示
    private void UpdateHead_ShowHp(bool show)
    {
        // Objects without head info are skipped; otherwise show sets the HP display from current
        // data and hide hides it.
        if (_headinfo == null)
        {
            return;
        }
        if (show)
        {
            _headinfo.SetHp(Data.GetUIHpDetailInfo());
        }
        else
        {
            _headinfo.HideHp();
        }
    }

    //发出技能攻击
    private void Attack(entity.SkillBase sbase, ObjBehaviour target, Vector3 target_pos)
    {
        // The skill level comes from the object's own skill data, and _OnUseSkill runs only after
        // DoFight has been called.
        int skill_lvl = Data.GetSkillData().GetLevel(sbase.id);
        PluginMM.fight.DoFight(this, target, target_pos, sbase, skill_lvl);
        _OnUseSkill(sbase);
    }

    //检查不通过时停下当前的动作
    private void CheckUpdate(CheckHandler check)
    {
        if (!check())
        {
            StopNow();
        }
    }
}
