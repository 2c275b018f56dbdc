/*
 * Defines the abstract base for per-scene behaviour: the scene manager drives each scene through
 * lifecycle hooks (PrepareEnter, EnterBehavior, InitScene, InitScenario, EnterScene, Update,
 * LeaveScene, LeaveBehavior), and most other members return fixed defaults that concrete scenes
 * override. A few members carry real logic. CollectDepends decides what a SceneResPack preloads
 * and merges its choices with two static flags shared by every instance. GetCampByZhenYing settles
 * friend, enemy or neutral, and SetHpBarStyle colours health bars through the active behaviour's
 * GetCamp. SetDefaultAI picks an AI routine from the object's aoi_type, and IsActive ties an
 * instance to PluginMM.scene.CurrentBehavior.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;

// 场景行为, 继承Control
public abstract class SceneBehavior : Control, ISceneBehavior
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected SceneBehavior()
    {
    }

    /// <summary>
    /// Static and shared by all scene behaviours. Once any CollectDepends call sets it to true,
    /// every later call also asks for PK resources, because nothing in this class resets it to
    /// false.
    /// </summary>
    static bool _has_add_pk_res = false;
    /// <summary>
    /// Works like _has_add_pk_res, but for the other-role resources: once it is true, every later
    /// scene pack asks for them as well.
    /// </summary>
    static bool _has_add_other_role = false;

    /// <summary>
    /// Subclasses must implement both methods. OnPressBack tests the Leave flag of
    /// GetMainButtonMode to decide whether the back press leaves the scene.
    /// </summary>
    public abstract MainUIMode GetMainUIMode();
    public abstract MainButtonMode GetMainButtonMode();

    // 场景进入(临时行为)前的准备
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PrepareEnter()
    {
    }

    // 进入场景
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void EnterBehavior()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void InitScene()
    {
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void InitScenario()
    {
    }

    // 进入场景, 用在InitScene后
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void EnterScene()
    {
        Log.LogInfo("BaseBehavior.EnterScene");
    }

    // 帧刷新
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void Update()
    {

    }

    // 退出场景, 离开场景
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void LeaveScene()
    {

    }

    // 离开行为(临时行为)
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void LeaveBehavior()
    {
        
    }

    /// <summary>
    /// Fills the pack from its own scene_base. It first adds basic resources, with PK and
    /// other-role extras decided below, then the scene AOI. Unless LessPreload is set, it also adds
    /// extra effects and audio for certain sort ids.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void CollectDepends(SceneResPack pack)
    {
        var sb = pack.scene_base;
        bool AddPkRes = false;
        bool AddOtherRole = false;

        // Only IsPkScene2 decides the PK flag for this scene, before it is merged with the static
        // latch.
        if (PluginMM.scene.IsPkScene2(sb))
            AddPkRes = true;

        // 团队人物
        if (!SceneResPack.LessPreload && sb.ch_num_max > 1
            && sb.scene_sort_id != 3 && sb.scene_sort_id != 15
            && sb.scene_sort_id != 14 && sb.scene_sort_id != 13)
        {
            // This is set only when preloading is not reduced, the scene allows more than one
            // character, and its sort id is none of 3, 13, 14 or 15. For example, ch_num_max 5
            // with sort id 3 leaves it false.
            AddOtherRole = true;
        }

        // A true result latches the static flag, and a false result is replaced by the latched
        // value. For example, scene A is a PK scene, so the flag becomes true; scene B is not, but
        // AddPkRes still ends up true for B.
        if (AddPkRes)
            _has_add_pk_res = true;
        else
            AddPkRes = _has_add_pk_res;

        // The same latch applies here. When LessPreload is on, this scene cannot set the flag
        // itself, but a value latched by an earlier scene still turns the other-role resources on.
        if (AddOtherRole)
            _has_add_other_role = true;
        else
            AddOtherRole = _has_add_other_role;

        // Basic resources and the scene AOI are added even under LessPreload; only the
        // sort-specific extras below are skipped.
        pack.AddBasicRes(AddPkRes, AddOtherRole);
        pack.AddSceneAoi();

        if (SceneResPack.LessPreload)
            return;

        // For sort ids 17 and 8, this adds one effect prefab and twelve audio ids: 50031 through
        // 50041, plus 50027.
        if (sb.scene_sort_id == 17 || sb.scene_sort_id == 8)
        {
            pack.AddPrefab(PrefabType.SimpleEffect, "prefab/effect/skill/public_ship_hurt_01");
            pack.AddAudio(50031);
            pack.AddAudio(50032);
            pack.AddAudio(50033);
            pack.AddAudio(50034);
            pack.AddAudio(50035);
            pack.AddAudio(50036);
            pack.AddAudio(50037);
            pack.AddAudio(50038);
            pack.AddAudio(50039);
            pack.AddAudio(50040);
            pack.AddAudio(50041);
            pack.AddAudio(50027);
        }
    }

    /// <summary>
    /// By default the camp comes only from the zhenyin comparison; scenes with other rules override
    /// this method.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual ObjCampType GetCamp(ObjData self, ObjData target)
    {
        return GetCampByZhenYing(self, target);
    }

    /// <summary>
    /// Its default matches GetCamp, whereas OnGetCamp_RoleVsRole defaults to Neutral, so overriders
    /// should not assume the two hooks agree.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual ObjCampType OnGetCamp_FighterVsFighter(ObjData self, ObjData target)
    {
        return GetCampByZhenYing(self, target);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool ShowSafeMode() { return false; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual string GetWanfaIcon(ObjBehaviour obj) { return null; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool ShowFightCount() {return false;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual float GetCameraLayerDistanceParam() { return 1f; }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual PkResult GetPkResult() { return PkResult.Unknown; }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual ObjCampType OnGetCamp_RoleVsRole(ObjData self, ObjData target)
    {
        return ObjCampType.Neutral;
    }

    /// <summary>
    /// Both arguments are dereferenced, so neither may be null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected ObjCampType GetCampByZhenYing(ObjData self, ObjData target)
    {
        ObjCampType result;
        // A zero zhenyin on either side gives Neutral; otherwise equal values give Friend and
        // different values give Enemy. For example, 2 vs 2 gives Friend, 2 vs 3 gives Enemy, and 0
        // vs 3 gives Neutral.
        if (self.zhenyin != 0 && target.zhenyin != 0)
        {
            result = (self.zhenyin == target.zhenyin) ? ObjCampType.Friend : ObjCampType.Enemy;
        }
        else
        {
            result = ObjCampType.Neutral;
        }
        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnClickHelp() { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnClickLeave()
    {
        // Leaves at once with no confirmation; AskAndLeave is the variant that asks first.
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void AskAndLeave(string lang_id = null)
    {
        // A null lang_id falls back to the "leave_pk_q" text key.
        if (lang_id == null)
            lang_id = "leave_pk_q";
        // LeaveCurrentBehaviour runs only inside the yes callback, so answering no keeps the
        // player in the scene.
        CommonMessagePanel.ShowYesNo(null, Lang.GetString(lang_id), () => { PluginMM.scene.LeaveCurrentBehaviour(); });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnClickSmallMap() { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool OnPressBack()
    {
        // Returns true only when the back press was turned into a leave action. In every other
        // case it returns false, and the press is not handled here.
        bool ret = false;
        // 有离开按钮
        var mode = GetMainButtonMode();
        // MainButtonMode is tested as a bit set, so other flags in the mode do not affect this
        // check.
        if ((mode & MainButtonMode.Leave) != 0)
        {
            // This goes through the virtual OnClickLeave, so a subclass that overrides it, for
            // example to use AskAndLeave, changes the back-button behaviour too.
            OnClickLeave();
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// 跳转离开地图
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void MoveToLeaveTransfer()
    {
        Log.LogError("请实现GetLeaveTransferSceneId(), 如果已经设置了Show_Role_Transfer=1");
    }

    /// <summary>
    /// 点击修改战斗方式按钮
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnClickPkMode() {
        Log.LogError("请实现OnClickPkMode()");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool OnTouchObject(ObjBehaviour obj)
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool OnTouchTerrain(Vector3 pos)
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool OnSpecTouch(Vector2 pos)
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual string GetObjCampTitle(ObjBehaviour obj)
    {
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnLeaveScene()
    {
        Log.LogError("请实现OnLeaveScene()");
    }


    /// <summary>
    /// 原地复活
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual ReliveConf GetShowRelive()
    {
        // Returns a ReliveConf with every field at its constructor default.
        var ret = new ReliveConf();
        return ret;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual int GetDefaultChatChannel()
    {
        return 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool RemoveDead(ObjBehaviour obj)
    {
        bool ret = false;
        // The result is true for a null obj and for every object whose aoi_type is not 5. It is
        // false only when an aoi_type 5 object's monster config has del_delay_sec above 60; for
        // example, 60 returns true and 61 returns false.
        if (obj == null)
            return true;

        if (obj.Data.aoi_type != 5)
            return true;

        // Indexes MonsterBaseMap with the object's base_id, so the object must carry a base_id
        // that is present there.
        var cfg = DB.MonsterBaseMap[obj.Data.base_id];
        if (cfg.del_delay_sec <= 60)
            return true;

        return ret;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool SendDeadList()
    {
        return true;
    }

    /// <summary>
    /// 场景玩法信息
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual ScenePlayInfo GetScenePlayInfo()
    {
        var info = new ScenePlayInfo();
        // The default play info is a KillEnemy play whose enemies have aoi_type 5, the same
        // aoi_type that RemoveDead and SetDefaultAI resolve through MonsterBaseMap.
        info.type = ScenePlayType.KillEnemy;
        info.enemy_aoi_type = 5;
        return info;
    }

    /// <summary>
    /// 挂机协程 (ScenePlayType.Custom 的场景重写), 默认没有
    /// </summary>
    public virtual System.Collections.IEnumerator ScenePlay()
    {
        // Because of yield break, the iterator ends on its first MoveNext, so running this default
        // coroutine does nothing.
        yield break;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool RememberScenePlayStatus()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnObjectAppear(List<ObjData> list)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnObjectDead(ObjBehaviour obj)
    {
    }

    /// <summary>
    /// 默认AI
    /// </summary>
    /// <param name="obj"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SetDefaultAI(ObjBehaviour obj)
    {
        // Chooses a routine from aoi_type. Any aoi_type other than 2, 3, 5, 10 and 11 falls
        // through, and no AI is started for it here.
        switch (obj.Data.aoi_type)
        {
            case 2:
                obj.StartFollowMaster();
                break;
            case 3:
                // A test object of aoi_type 3 runs TestRandomAction instead of StartAutoFight.
                if (obj.IsTest)
                    obj.TestRandomAction();
                else
                    obj.StartAutoFight();
                break;
            case 5:
                {
                    var sort_id = DB.MonsterBaseMap[obj.Data.base_id].monster_sort_id;
                    // Monster sort ids 7 and 8 leave the switch before SetMonsterInfo, so those
                    // monsters get neither distances nor monster AI from this method.
                    if (sort_id == 7 || sort_id == 8)
                        break;
                    // Repeats the lookup from the line above with the same base_id, then sets the
                    // view and follow distances before starting the monster AI.
                    var config = DB.MonsterBaseMap[obj.Data.base_id];
                    obj.SetMonsterInfo(config.view_dist, config.follow_dist);
                    obj.StartMonsterAI();
                    break;
                }
            case 10:
                obj.StartLocalTrapAI();
                break;
            case 11:
                {
                    var config = DB.BeastBaseMap[obj.Data.base_id];
                    // An is_follow of exactly 1 selects StartAutoFight; any other value, including
                    // 0, selects BeastAutoAttack.
                    if (config.is_follow == 1)
                        obj.StartAutoFight();
                    else
                        obj.BeastAutoAttack();
                    break;
                }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsCanAttack()
    {
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsCanBeAttack(ObjBehaviour obj)
    {
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsCanAttack(ObjBehaviour target, bool alert_msg)
    {
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsCanAutoPlay()
    {
        return true;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool AutoFightPet()
    {
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CanAction()
    {
        return true;
    }

    /// <summary>
    /// 是否激活, 即当前的行为
    /// </summary>
    public bool IsActive
    {
        // Casting both sides to object forces a reference comparison, so no overloaded == on the
        // declared types is used. The property is true only when this exact instance is the
        // scene's current behaviour.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return (object)PluginMM.scene.CurrentBehavior == (object)this; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual int GetYuandiReliveCD()
    {
        return 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool UseClientJiTui()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ScenarioEndGame(bool is_win)
    {
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ScenarioShowRewards()
    {
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual string ScenarioGetValue(string name)
    {
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ScenarioOnGameEvent(string type)
    {
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool AutoSupply(ObjBehaviour obj, out float pecent)
    {
        // The out parameter must be assigned even when the method returns false, so the default
        // gives 0 together with false.
        pecent = 0f;
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual HeadInfoType GetHeadInfoConfig(ObjBehaviour obj)
    {
        HeadInfoType result;
        // The head info is read from the current scene model's safe_mode, not from obj, so every
        // object in a scene gets the same value. Values 0 and 1, and any value not listed, give
        // peace; 2 gives pve, 3 gives pvp and 4 gives pvpe.
        switch (PluginMM.scene.model.scene_base.safe_mode)
        {
            case 0:
            case 1:
                result = HeadInfoType.peace;
                break;
            case 2:
                result = HeadInfoType.pve;
                break;
            case 3:
                result = HeadInfoType.pvp;
                break;
            case 4:
                result = HeadInfoType.pvpe;
                break;
            default:
                result = HeadInfoType.peace;
                break;
        }
        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool AutoTuoGuan()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual Vector2? GetSupplyPostion(ObjBehaviour obj)
    {
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CanPlayOffline()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual int GetSmallMapFogType()
    {
        return 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool NeedMonsterPartical()
    {
        return true;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CanAutoplayUseLianji()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool AutoPickup()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        title_id = 0;
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ModifyFightAttrib(ObjBehaviour obj)
    {
    }

    /// <summary>
    /// 设置血条
    /// </summary>
    /// <param name="obj"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SetHpBarStyle(ObjBehaviour obj)
    {
        var headInfo = obj.HeadBar;

        // Players and robots get the Common bar, and every other object gets the Boss bar. The HP
        // values always go to the Default bar.
        headInfo.SetHpType(ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type) ? HpBarType.Common : HpBarType.Boss);
        headInfo.SetHp(obj.Data.GetUIHpDetailInfo(), HpBarType.Default);

        if (!obj.IsMainRoleOrOther)
        {
            // The camp comes from the scene's current behaviour rather than from this instance,
            // with the main role's data as self and obj.Data as target. For objects that are not
            // the main role or other roles, an Enemy camp gives colour id 2 and any other camp
            // gives 1.
            if (PluginMM.scene.CurrentBehavior.GetCamp(PluginMM.mainRole.GetMainRoleData(), obj.Data) == ObjCampType.Enemy)
            {
                headInfo.SetHpColorId(2, HpBarType.Default);
                return;
            }

            headInfo.SetHpColorId(1, HpBarType.Default);
            return;
        }

        // Among main-role-or-other objects, aoi_type 3 gets colour id 1 and all others get 0.
        if (obj.Data.aoi_type == 3)
        {
            headInfo.SetHpColorId(1, HpBarType.Default);
            return;
        }

        headInfo.SetHpColorId(0, HpBarType.Default);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual HeadTaskState GetNpcHeadState(ObjBehaviour obj)
    {
        HeadTaskState state;
        TaskModel model = PluginMM.task.model;
        // Tasks are found by the NPC's sceneaoi_id, and the task model reduces that list to a
        // single head state.
        List<CharacterTask> list = model.GetTaskListByNpc(obj.Data.sceneaoi_id);
        state = model.GetHeadTaskState(list);
        return state;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnHpBarValueChange(ObjBehaviour obj)
    {
        var hpBar = obj.HeadBar;
        // Refreshes only the HP values. The bar type and colour set by SetHpBarStyle stay as they
        // are.
        hpBar.SetHp(obj.Data.GetUIHpDetailInfo(), HpBarType.Default);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void Tick_HeadInfo(ObjBehaviour obj)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CanOccupy()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ClickOccupy()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ClickCollect()
    {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ClickDig()
    { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual HeadTaskState GetPlayerHeadState(ObjBehaviour obj)
    {
        return HeadTaskState.None;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnTouchNpc(ObjBehaviour obj)
    {
        // Starts an auto-play talk keyed by sceneaoi_id, the same id GetNpcHeadState uses to find
        // the NPC's tasks.
        PluginMM.autoPlay.StartTalkWithNpc(obj.Data.sceneaoi_id);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SetNpcTextTitle(ObjBehaviour obj)
    {

    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual int GetMonsterAttachParticalID(entity.MonsterBase mbase)
    {
        // By default the config's attach_effect_id is returned as is; overrides can substitute
        // another effect per scene.
        return mbase.attach_effect_id;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool AutoOnHorse()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool DragonFightEffectEnable()
    {
        // Only an is_enable_pvp_effect value of exactly 1 turns the effect on; any other value
        // turns it off.
        return PluginMM.scene.model.scene_base.is_enable_pvp_effect == 1;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual ObjAppearData CreateLocalMonsterAppear(entity.MonsterBase mbase, ObjData data)
    {
        // Builds the appear data from the monster config, writes the speed and appear fields onto
        // data, and returns the same appear object it stored on data.
        var appear = new MonsterAppearData();
        appear.SetBaseId(mbase.id);
        appear.max_hp = mbase.max_hp;
        // Dividing by 1000f gives a float speed; for example, a config speed of 3500 becomes 3.5.
        data.speed = mbase.speed / 1000f;
        bool isFixed = mbase.monster_sort_id == 9 || mbase.monster_sort_id == 10;

        // Monsters of sort id 9 or 10 overwrite the values set above: max_hp and the object's HP
        // become 10000, and speed becomes 0.
        if (isFixed)
        {
            appear.max_hp = 10000;
            data.SetObjectHp(10000, 0, 0);
            data.speed = 0f;
        }
        // The appear object stored on data is the same instance that is returned, so later changes
        // through either reference affect both.
        data.appear = appear;
        return appear;
        
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CheckFootStep()
    {
        return true;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual float GetNpcAddjustHeight()
    {
        return 0;
    }
}
