/*
 * Filters player movement and skill input and handles local-play effects for the controlled
 * character. CanInput rejects input when there is no character behaviour, when the lock flag is
 * set, or when auto-play claims the input. LockInput, UnlockInput and IsLockInput all act on that
 * one lock flag. Other methods teleport the character together with its live companions, apply a
 * one-time hit-point bonus, and kill nearby monsters when the character is flagged for
 * touch-death.
 */
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;

partial class MainRoleControl : Control
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateTouchDieBuffer()
    {
         // Only runs when the scene uses local AI; otherwise nothing happens here.
         if (PluginMM.scene.IsLocalAI)
        {
            if (_main_behaviour.IsMonsterTouchDie() == false)
            {
                return;
            }
            PluginMM.obj.LocalAIKillNearMonster(_main_behaviour);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TestGender(int gender)
    {
        // The gender is written to the role model before the null check, so it is stored even when
        // no behaviour exists yet.
        PluginMM.role.model.role.gender = gender;

        if (_main_behaviour == null)
        {
            return;
        }

        _main_behaviour.TestGender(gender);

    }

    /*
     * Start 瞬移
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LocalShunyi(float x, float y)
    {
        ObjBehaviour obj = PluginMM.mainRole.GetMainRole();

        // Current movement is stopped before the character is repositioned to (x, y).
        obj.StopNow();
        obj.PlaySetPos(x, y);

        Vector2 targetPos;
        if (obj.FightPet != null && !obj.FightPet.IsDead)
        {
            // A live fighting pet is moved to a random point near the destination rather than onto
            // the character's exact spot.
            targetPos = PluginMM.scene.GetRandomPos(x, y, 3f, 2f);
            obj.FightPet.PlaySetPos(targetPos.x, targetPos.y);
            obj.FightPet.StopNow();
        }

        if (obj.FollowBeast != null && !obj.FollowBeast.IsDead)
        {
            targetPos = PluginMM.scene.GetRandomPos(x, y, 3f, 2f);
            obj.FollowBeast.PlaySetPos(targetPos.x, targetPos.y);
            obj.FollowBeast.StopNow();
        }

        // A locked target is unlocked and the next target is selected.
        if (_current_target_is_lock)
        {
            LockTarget = false;
            this.SelectNextTarget();
        }

        // Every monster AI is stopped after the teleport.
        PluginMM.obj.StopAllMonsterAI();
    }

    /**
     * 检查龙凯约战效果
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckMainroleDragonKai()
    {
        if (_main_behaviour == null)
        {
            return;
        }
        if (_main_behaviour.Data.appear == null)
        {
            return;
        }
        var appear = _main_behaviour.Data.appear as RoleAppearData;
        if (appear == null)
        {
            return;
        }

        // This flag is set further down, so the bonus is added at most once for a given appearance
        // data object.
        if (appear.has_cal_dragon_kai)
        {
            return;
        }

        if(PluginMM.scene.IsLocalAI == false)
        {
           return;
        }
        
        if (PluginMM.scene.CurrentBehavior.DragonFightEffectEnable() == false)
        {
            return;
        }

        var effects_ex = PluginMM.role.model.role.effects_ex;
        if (effects_ex == null || effects_ex.dragon_kai <= 0)
        {
            return;
        }

        ChPet ht_pet = PluginMM.pet.model.GetHtPet((int)GamePetDefine.COMBAT_TYPE.HT_PET,true);

        if (ht_pet == null)
        {
            return;
        }

        // The bonus is dragon_kai / 2000 of the pet's fight capacity, truncated to a whole number;
        // for example 500 and 10000 give 500 / 2000 × 10000 = 2500.
        long add_hp = (long)((float)effects_ex.dragon_kai / 2000f * ht_pet.fight_capacity);

        appear.max_hp_pet_out += add_hp;

        appear.has_cal_dragon_kai = true;

        // The hit-point display is refreshed so the raised maximum shows at once.
        _main_behaviour.ResetUIHp();
    }

    /**
     * get main role aoi id
     */
    public int AoiID
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Returns 0 when there is no character behaviour.
            return _main_behaviour != null ? _main_behaviour.Data.aoi_id : 0;
        }
    }

    /*
     * trace
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    void TraceInput(string msg)
    {
        if (EnableTraceInput == false)
        {
            return;
        }
        Log.LogInfo("入口位置:{0}", msg);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    bool CanInput()
    {
        bool can = false;
        if (this._main_behaviour == null)
        {
       
            TraceInput("2主线开始移动操作,主角不存在");
            return false;
        }
        if (this._is_lock_input)
        {
            TraceInput("3主线开始移动操作,操作被锁定");
            return false;
        }
        // A true result means auto-play has taken this input, so the player's input is refused.
        bool wart = PluginMM.autoPlay.EatUserInput();
        if (!wart)
        {
            can = true;
        }
        else
        {
            TraceInput("4主线开始移动操作,输入被自动操作占用");
        }
        return can;
    }

    /**
 * 锁定输入
 */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LockInput(bool is_lock)
    {

        _is_lock_input = is_lock;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnlockInput()
    {
        this.LockInput(false);
    }

    public bool IsLockInput
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._is_lock_input; }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Move(float angle)
    {
        TraceInput("10做前进的操作");
        // DoOpertion runs before any check, so it happens even when the move is rejected
        // afterwards.
        this.DoOpertion();

        bool can = this.CanInput();
        if (can == false)
        {
            TraceInput("出口主线开始移动操作,校验不通过");
            return;
        }

        if (!_scene_ctrl.CurrentBehavior.CanAction())
        {
             TraceInput("5场景不能行动的");
            return;
        }
        if (!_main_behaviour.CanMove())
        {
            TraceInput("7角色不能行动");
            return;
        }
        // The camera converts the screen-space angle into a world direction before forward
        // movement starts.
        float move_angle = PluginMM.camera.ScreenAngle2World(angle);
        _main_behaviour.StartMoveForward(move_angle);

        return;
    }

    public long MainroleTryLianjiTime
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            return _main_role_try_lianji_time;
                }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseSkill(int skill_id)
    {
        TraceInput("11使用技能入口");
        // As in Move, DoOpertion runs first; UseSkill2 is then called without the CanInput check
        // used by Move.
        this.DoOpertion();

        
        this.UseSkill2(skill_id);
    }
}
